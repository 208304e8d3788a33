/*
 * Declares Socket, a partial class implementing IConnection, with a parameterless constructor.
 */
namespace Connection
{
    public partial class Socket : IConnection
    {
        public Socket(){}
    }
}
