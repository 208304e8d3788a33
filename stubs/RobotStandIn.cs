// Stand-in for the robot, a device at the far end of Connection.Socket; not the robot itself.
// It listens on a loopback port, sends back each int it receives until the peer closes, then
// accepts the next connection.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

public class RobotStandIn
{
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    TcpClient client;

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public void Start()
    {
        listener.Start();
        Task.Run(Serve);
    }

    void Serve()
    {
        try
        {
            while(true)
            {
                client = listener.AcceptTcpClient();
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[4];
                try
                {
                    while(stream.ReadAtLeast(buffer, 4, false) == 4)
                        stream.Write(buffer);
                }
                catch(IOException) {}
                client.Close();
            }
        }
        catch(Exception e) when(e is SocketException || e is InvalidOperationException) {}
    }

    public void Stop()
    {
        listener.Stop();
        if(client != null)
            client.Close();
    }
}
