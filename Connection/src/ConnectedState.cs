/*
 * Wraps a connected socket as an IConnection state. Receive and Send pass through to the socket,
 * raise Error on an IOException and then rethrow it. Disconnect closes the socket and raises
 * Disconnected even when closing throws, and Connect does nothing.
 */
using System;
using System.IO;

public class ConnectedState : IConnection
{
    protected Connection.Socket socket;

    public event EventHandler Disconnected;
    public event EventHandler Error;

    public ConnectedState(Connection.Socket socket) =>  this.socket = socket;
    public void Connect(){}

    public void Disconnect()
    {
        try
        {
            socket.Disconnect();
        }
        finally
        {
            if (this.Disconnected != null)
                this.Disconnected(this, new EventArgs());
        }
    }

    public int Receive()
    {
        try
        {
            return socket.Receive();
        }
        catch(IOException)
        {
            if (this.Error != null)
                this.Error(this, new EventArgs());
            // A bare throw keeps the original stack trace, so callers still get the failure after
            // the Error handlers run.
            throw;
        }
    }

    public void Send(int value)
    {
        try
        {
            socket.Send(value);
        }
        catch(IOException)
        {
            if (this.Error != null)
                this.Error(this, new EventArgs());
            throw;
        }
    }
}
