// The library's caller: it owns the current IConnection and swaps the states on their events.
using System;
using System.Configuration;
using System.IO;
using StateSharp.Runtime;

// A name that is not configured prints "nothing", because the indexer returns null for unknown
// names, as the tests expect.
AutomatonLogConfig logs = (AutomatonLogConfig)ConfigurationManager.GetSection("automatonLog");
foreach(string name in new[] { "Connection", "Gripper" })
    Console.WriteLine(name + " logs to " + (logs[name] ?? "nothing"));

RobotStandIn robot = new RobotStandIn();
robot.Start();
Connection.Socket socket = new Connection.Socket();
socket.Port = robot.Port;
DisconnectedState disconnected = new DisconnectedState(socket);
ConnectedState connected = new ConnectedState(socket);
// Both states share the one socket, and current starts as the disconnected state.
IConnection current = disconnected;

StateChangedEventHandler stateChanged = (sender, e) =>
{
    string line = "State: " + e.OldState + " -> " + e.NewState;
    Console.WriteLine(line);
    File.AppendAllText(logs["Connection"], line + Environment.NewLine);
};
void Swap(IConnection next)
{
    // The old name is read before current is replaced, so OldState holds the previous state and
    // the handler gets the new state as sender.
    StateChangedEventArgs change = new StateChangedEventArgs(current.GetType().Name, next.GetType().Name);
    current = next;
    stateChanged(current, change);
}
disconnected.Connected += (sender, e) => Swap(connected);
disconnected.Error += (sender, e) => Console.WriteLine("Error: cannot connect");
connected.Disconnected += (sender, e) => Swap(disconnected);
connected.Error += (sender, e) => Swap(disconnected);

// A successful connect raises Connected, which swaps current to connected. Arguments "3 5" then
// print got back 3 and 5 from the echo.
current.Connect();
foreach(string arg in args)
{
    current.Send(int.Parse(arg));
    Console.WriteLine("Sent " + arg + ", got back " + current.Receive());
}
current.Disconnect();
try
{
    current.Send(1);
}
catch(Exception e)
{
    Console.WriteLine("Send refused: " + e.Message);
}
robot.Stop();
// The robot has stopped, so this connect fails and reaches the Error handler.
current.Connect();
