using System;

namespace SportsDataInterface.Domain.Sockets
{
    /// <summary>
    /// Defines the data arrival event args class.
    /// </summary>
    public class DataArrivalEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataArrivalEventArgs" /> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="dataLength">Length of the data.</param>
        public DataArrivalEventArgs(byte[] data, int dataLength)
        {
            this.DataLength = dataLength;
            // Copies the first dataLength bytes, so the sender can reuse its buffer once the event
            // returns. Data.Length always equals DataLength, and zero gives an empty array.
            this.Data = new byte[dataLength];
            Array.Copy(data, this.Data, dataLength);
        }

        /// <summary>
        /// Gets the data length.
        /// </summary>
        /// <value>
        /// The length of the data.
        /// </value>
        public int DataLength { get; private set; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public byte[] Data { get; private set; }

    }
}
