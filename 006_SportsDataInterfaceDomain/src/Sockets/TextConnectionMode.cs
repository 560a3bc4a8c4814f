/*
 * Chooses the client or server role for a text connection: Client 0, Server 1.
 */
namespace SportsDataInterface.Domain.Sockets
{
    public enum TextConnectionMode
    {
        Client,
        Server
    }
}
