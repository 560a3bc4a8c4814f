using System;
using System.Net.Sockets;

namespace SportsDataInterface.Domain.Sockets
{
    /// <summary>
    /// Defines the connect request event args class.
    /// </summary>
    public class ConnectRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectRequestEventArgs" /> class.
        /// </summary>
        /// <param name="socket">The socket.</param>
        public ConnectRequestEventArgs(Socket socket)
        {
            // Only carries the socket; nothing here closes it or takes ownership of it.
            this.Socket = socket;
        }

        /// <summary>
        /// Gets the socket.
        /// </summary>
        /// <value>
        /// The socket.
        /// </value>
        public Socket Socket { get; private set; }
    }
}
