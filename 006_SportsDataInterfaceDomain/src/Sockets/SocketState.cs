/*
 * Lists five socket lifecycle states, numbered Connecting 0 through Closed 4.
 */
namespace SportsDataInterface.Domain.Sockets
{
    public enum SocketState
    {
        Connecting,
        Connected,
        Listening,
        Closing,
        Closed
    }
}
