using System;
using System.IO;
using System.Net.Sockets;

namespace Connection
{
    /// <summary>
    /// The TCP link to the robot; Host and Port point it, and default to this machine.
    /// Every failure of the link reaches the states as an IOException.
    /// </summary>
    public partial class Socket
    {
        public string Host { get; set; } = "localhost";
        public int Port { get; set; } = 5000;

        TcpClient client;

        public void Connect()
        {
            client = new TcpClient();
            try
            {
                client.Connect(Host, Port);
            }
            catch(SocketException e)
            {
                client.Close();
                throw new IOException("Cannot connect to " + Host + ":" + Port, e);
            }
        }

        public void Disconnect()
        {
            if(client != null)
                client.Close();
        }

        public int Receive()
        {
            byte[] buffer = new byte[4];
            client.GetStream().ReadExactly(buffer);
            return BitConverter.ToInt32(buffer);
        }

        public void Send(int value) => client.GetStream().Write(BitConverter.GetBytes(value));
    }
}
