/// <summary>
/// Operations shared by Socket and both connection states, exchanging int values.
/// </summary>
public interface IConnection
{
    void Connect();
    void Disconnect();
    int Receive();
    void Send(int value);
}
