namespace SportsDataInterface.Domain.Sockets
{
    using System;
    using System.Net.Sockets;
    using SportsDataInterface.Domain.Parsers;
    using System.Text;

    /// <summary>
    /// TCP data connection that talks lines of text.
    /// </summary>
    public class TextConnection
    {
        private string _terminator;

        private TextConnectionMode _mode;
        private LineParser _lineParser;

        private string _host;
        private int _port;
        private bool _isOpen = false;

        private TcpSocket _server = null;
        private TcpSocket _client = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextConnection" /> class.
        /// </summary>
        /// <param name="terminator">Terminator string.</param>
        public TextConnection(string terminator)
        {
            this._lineParser = new LineParser(terminator);
            this._lineParser.LineParsed += new EventHandler<LineParsedEventArgs>(this._lineParser_LineParsed);

            this._terminator = terminator;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextConnection" /> class.
        /// </summary>
        public TextConnection()
        {
            this._lineParser = new LineParser();
            this._lineParser.LineParsed += new EventHandler<LineParsedEventArgs>(this._lineParser_LineParsed);

            // Sending uses the parser's default terminator, so both directions agree.
            this._terminator = this._lineParser.Terminator;
        }

        /// <summary>
        /// Occurs when a line has been received.
        /// </summary>
        public event EventHandler<TextConnectionLineEventArgs> LineReceived;

        /// <summary>
        /// Occurs when the connection has been opened/established.
        /// </summary>
        public event EventHandler Opened;

        /// <summary>
        /// Occurs when the connection has been closed.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// Occurs when an error occurs while managing this connection.
        /// </summary>
        public event EventHandler<SocketErrorEventArgs> Error;

        /// <summary>
        /// Gets the connection's mode.
        /// </summary>
        public TextConnectionMode Mode
        {
            get { return this._mode; }
        }

        /// <summary>
        /// Gets wether or not the connection is open.
        /// </summary>
        public bool IsOpen
        {
            get { return this._isOpen; }
        }

        /// <summary>
        /// Opens the connection in Client mode.
        /// </summary>
        /// <param name="host">Remote host to connect to.</param>
        /// <param name="port">Remote port to connect to.</param>
        public virtual void Open(string host, int port)
        {
            this._mode = TextConnectionMode.Client;
            this._host = host;
            this._port = port;

            this.CreateSockets();
        }

        /// <summary>
        /// Opens the connection in Server mode.
        /// </summary>
        /// <param name="port">Local port to listen to.</param>
        public virtual void Open(int port)
        {
            this._mode = TextConnectionMode.Server;
            this._port = port;

            this.CreateSockets();
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public virtual void Close()
        {
            this.DestroySockets();
        }

        /// <summary>
        /// Sends data to the other party on this connection.
        /// </summary>
        /// <param name="data">Data to be sent.</param>
        public virtual void Send(byte[] data)
        {
            // In server mode _client is the accepted connection. With none connected, data is
            // dropped without notice.
            if ((this._client != null) && (this._client.SocketConnected))
            {
                this._client.Send(data);
            }
        }

        /// <summary>
        /// Sends a line of text to the other party on this connection.
        /// </summary>
        /// <param name="line">Line of text to be sent.</param>
        public virtual void SendLine(string line)
        {
            if ((this._client != null) && (this._client.SocketConnected))
            {
                // Uses the same terminator the parser splits on, rather than Environment.NewLine.
                this._client.Send(line + this._terminator);
            }
        }

        private void CreateSockets()
        {
            switch (this._mode)
            {
                case TextConnectionMode.Server:
                    this.CreateServer();
                    break;

                case TextConnectionMode.Client:
                    this.CreateClient(null);
                    break;
            }
        }

        private void DestroySockets()
        {
            this.DestroyClient();
            this.DestroyServer();
        }

        private void CreateServer()
        {
            try
            {
                this._server = new TcpSocket();
                this._server.ConnectRequest += new EventHandler<ConnectRequestEventArgs>(this._server_ConnectRequest);
                this._server.Listen(this._port);
            }
            catch (Exception)
            {
                // If Listen fails, for example because the port is in use, the partly built server
                // is dropped before rethrowing, so Open can be retried.
                this.DestroyServer();
                throw;
            }
        }

        private void DestroyServer()
        {
            if (this._server != null)
            {
                this._server.ConnectRequest -= new EventHandler<ConnectRequestEventArgs>(this._server_ConnectRequest);
                this._server.Close();
                this._server = null;
            }
        }

        private void CreateClient(Socket socket)
        {
            this._client = new TcpSocket();
            this._client.DataArrival += new EventHandler<DataArrivalEventArgs>(this._client_DataArrival);
            this._client.Connected += new EventHandler(this._client_Connected);
            this._client.Closed += new EventHandler(this._client_Closed);
            this._client.SocketError += new EventHandler<SocketErrorEventArgs>(this._client_SocketError);

            if (socket == null)
            {
                try
                {
                    this._client.Connect(this._host, this._port);
                }
                catch (Exception)
                {
                    this.DestroyClient();
                    throw;
                }
            }
            else
            {
                this._client.Accept(socket);
            }

            // When connecting, the socket is still Connecting here, so Opened comes later through
            // _client_Connected. An accepted socket is already Connected, so Opened fires now.
            this.UpdateIsOpen();
        }

        private void DestroyClient()
        {
            if (this._client != null)
            {
                // Handlers are removed before closing, so callbacks still pending on the old
                // socket no longer reach this connection.
                this._client.DataArrival -= new EventHandler<DataArrivalEventArgs>(this._client_DataArrival);
                this._client.Connected -= new EventHandler(this._client_Connected);
                this._client.Closed -= new EventHandler(this._client_Closed);
                this._client.SocketError -= new EventHandler<SocketErrorEventArgs>(this._client_SocketError);
                this._client.Close();
                this._client = null;
            }

            this.UpdateIsOpen();
        }

        /// <summary>
        /// Opened and Closed fire only when the value changes, so repeated calls (DestroyClient
        /// reached from both Closed and Close) raise each event once.
        /// </summary>
        private void UpdateIsOpen()
        {
            bool isOpen = ((this._client != null) && (this._client.State == SocketState.Connected));

            if (isOpen != this._isOpen)
            {
                this._isOpen = isOpen;

                if (isOpen)
                {
                    this.Opened?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    this.Closed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Only one client at a time: while one is active, further connections are closed at once.
        /// After it drops, _client is null again and the still-listening server accepts the next
        /// one.
        /// </summary>
        private void _server_ConnectRequest(object sender, ConnectRequestEventArgs e)
        {
            if (this._client == null)
            {
                this.CreateClient(e.Socket);
            }
            else
            {
                e.Socket.Close();
            }
        }

        private void _client_SocketError(object sender, SocketErrorEventArgs e)
        {
            // Error is raised before teardown. Closed follows from DestroyClient only if the
            // connection had been open.
            this.Error?.Invoke(this, e);
            this.DestroyClient();
        }

        private void _client_Closed(object sender, EventArgs e)
        {
            this.DestroyClient();
        }

        private void _client_Connected(object sender, EventArgs e)
        {
            this.UpdateIsOpen();
        }

        /// <summary>
        /// Each byte becomes the char with the same code, which is the inverse of the ISO-8859-1
        /// encoding used when sending. For example, byte 0xE9 becomes 'é', so multi-byte UTF-8 text
        /// arrives as several separate chars.
        /// </summary>
        private void _client_DataArrival(object sender, DataArrivalEventArgs e)
        {
            StringBuilder data = new StringBuilder();
            for (int i = 0; i < e.DataLength; i++)
            {
                data.Append(Convert.ToChar(e.Data[i]));
            }

            this._lineParser.Feed(data.ToString());
        }

        private void _lineParser_LineParsed(object sender, LineParsedEventArgs e)
        {
            // Raised on the socket's callback thread.
            this.LineReceived?.Invoke(this, new TextConnectionLineEventArgs(e.Line));
        }
    }

    /// <summary>
    /// Text connection line event arguments.
    /// </summary>
    public class TextConnectionLineEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextConnectionLineEventArgs" /> class.
        /// </summary>
        /// <param name="line">Line of text.</param>
        public TextConnectionLineEventArgs(string line)
        {
            this.Line = line;
        }

        /// <summary>
        /// Gets the line of text.
        /// </summary>
        public string Line { get; private set; }
    }
}
