/*
 * Runs the connection states against a live RobotStandIn echo server. xUnit creates a new instance
 * per test, so each test starts its own robot on a fresh port and stops it in Dispose. The
 * counters record the events that the states raise.
 */
using System;
using System.IO;
using Xunit;

public class ConnectionTests : IDisposable
{
    RobotStandIn robot = new RobotStandIn();
    Connection.Socket socket = new Connection.Socket();
    int connected, disconnected, errors;

    public ConnectionTests()
    {
        robot.Start();
        socket.Port = robot.Port;
    }

    public void Dispose() => robot.Stop();

    /// <summary>
    /// Both states use the same socket. The connected state is returned whatever the connect
    /// outcome, so callers must check the counters.
    /// </summary>
    ConnectedState Connect()
    {
        DisconnectedState state = new DisconnectedState(socket);
        state.Connected += (s, e) => connected++;
        state.Error += (s, e) => errors++;
        state.Connect();
        ConnectedState live = new ConnectedState(socket);
        live.Disconnected += (s, e) => disconnected++;
        live.Error += (s, e) => errors++;
        return live;
    }

    [Fact]
    public void ConnectAndTalk()
    {
        ConnectedState live = Connect();
        Assert.Equal((1, 0), (connected, errors));
        // Both values are sent before either is read. The echo preserves their order, and -42
        // survives the four-byte round trip.
        live.Send(7);
        live.Send(-42);
        Assert.Equal(7, live.Receive());
        Assert.Equal(-42, live.Receive());
    }

    [Fact]
    public void RefusedConnect()
    {
        // With the listener stopped, the connect is refused, and the test expects an Error event
        // rather than an exception.
        robot.Stop();
        Connect();
        Assert.Equal((0, 1), (connected, errors));
    }

    [Fact]
    public void BrokenLink()
    {
        ConnectedState live = Connect();
        live.Send(1);
        live.Receive();
        // Stopping the robot closes the peer, so the next read fails with an IOException and
        // raises Error exactly once.
        robot.Stop();
        Assert.ThrowsAny<IOException>(() => live.Receive());
        Assert.Equal(1, errors);
    }

    [Fact]
    public void Disconnect()
    {
        Connect().Disconnect();
        Assert.Equal(1, disconnected);
    }

    [Fact]
    public void TrafficWhileDisconnected()
    {
        DisconnectedState state = new DisconnectedState(socket);
        // A disconnected state rejects both directions with a plain Exception carrying this
        // message.
        Assert.Equal("Connection is closed", Assert.Throws<Exception>(() => state.Send(1)).Message);
        Assert.Equal("Connection is closed", Assert.Throws<Exception>(() => state.Receive()).Message);
    }
}
