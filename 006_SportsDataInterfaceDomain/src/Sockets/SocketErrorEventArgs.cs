using System;

namespace SportsDataInterface.Domain.Sockets
{
    /// <summary>
    /// Defines the socket error event args class.
    /// </summary>
    public class SocketErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SocketErrorEventArgs" /> class.
        /// </summary>
        /// <param name="errorCode">The socket error code.</param>
        /// <param name="message">The error message.</param>
        public SocketErrorEventArgs(int errorCode, string message)
        {
            this.ErrorCode = errorCode;
            this.Message = message;
        }

        /// <summary>
        /// Gets the socket error code.
        /// </summary>
        public int ErrorCode { get; private set; }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        public string Message { get; private set; }
    }
}
