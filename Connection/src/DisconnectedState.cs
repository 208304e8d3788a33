/*
 * Wraps an unconnected socket as an IConnection state. Connect raises Connected on success, or
 * raises Error and swallows an IOException. Send and Receive throw, and Disconnect does nothing.
 */
using System;
using System.IO;

public class DisconnectedState : IConnection
{
    protected Connection.Socket socket;

    public event EventHandler Connected;
    public event EventHandler Error;

    public DisconnectedState(Connection.Socket socket) => this.socket = socket;

    public void Connect()
    {
        try
        {
            socket.Connect();
        }
        catch(IOException)
        {
            if(this.Error != null)
                this.Error(this, new EventArgs());
            // Returning here stops Connected from firing after a failed attempt.
            return;
        }

        if(this.Connected != null)
            this.Connected(this, new EventArgs());
    }

    public void Disconnect(){}

    public int Receive() => throw new Exception("Connection is closed");
    public void Send(int value) => throw new Exception("Connection is closed");
}
