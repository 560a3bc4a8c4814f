namespace SportsDataInterface.Domain.Sockets
{
    using System;
    using System.Net;
    using System.Net.Sockets;

    /// <summary>
    /// Wrapper class for a TCP socket.
    /// </summary>
    public class TcpSocket
    {
        /// <summary>The socket.</summary>
        private Socket m_socket = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpSocket"/> class.
        /// </summary>
        public TcpSocket()
        {
            this.State = SocketState.Closed;
            this.LocalPort = 0;
            this.RemoteHost = string.Empty;
            this.RemotePort = 0;
            this.BufferSize = 1024;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpSocket"/> class.
        /// </summary>
        /// <param name="remoteHost">Remote host (can be a DNS name or an IP address in string form).</param>
        /// <param name="remotePort">Remote host port.</param>
        public TcpSocket(string remoteHost, int remotePort)
            : this()
        {
            this.Connect(remoteHost, remotePort);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpSocket"/> class.
        /// </summary>
        /// <param name="localPort">Local host port.</param>
        public TcpSocket(int localPort)
            : this()
        {
            this.Listen(localPort);
        }

        /// <summary>
        /// Occurs when a connection is established to an external host.
        /// </summary>
        public event EventHandler Connected;

        /// <summary>
        /// Occurs when listen server detects a new connection request from a client.
        /// </summary>
        public event EventHandler<ConnectRequestEventArgs> ConnectRequest;

        /// <summary>
        /// Occurs when connection was closed (also in case of a dropped connection - that is when zero bytes have been read).
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// Occurs when data has arrived.
        /// </summary>
        public event EventHandler<DataArrivalEventArgs> DataArrival;

        /// <summary>
        /// Occurs when a communication error has occurred.
        /// </summary>
        public event EventHandler<SocketErrorEventArgs> SocketError;

        /// <summary>
        /// Occurs when data has been sent.
        /// </summary>
        public event EventHandler SendComplete;

        /// <summary>
        /// Raises the <see cref="Connected" />event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected void OnConnected(EventArgs e)
        {
            // The delegate is copied first, so a handler removed on another thread cannot leave
            // null between the check and the call.
            var connected = this.Connected;
            if (connected != null)
            {
                connected(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="ConnectRequest" />event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected void OnConnectRequest(ConnectRequestEventArgs e)
        {
            var connectRequest = this.ConnectRequest;
            if (connectRequest != null)
            {
                connectRequest(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Closed" />event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected void OnClosed(EventArgs e)
        {
            var closed = this.Closed;
            if (closed != null)
            {
                closed(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="DataArrival" />event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected void OnDataArrival(DataArrivalEventArgs e)
        {
            var dataArrival = this.DataArrival;
            if (dataArrival != null)
            {
                dataArrival(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="SocketError" />event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected void OnSocketError(SocketErrorEventArgs e)
        {
            var socketError = this.SocketError;
            if (socketError != null)
            {
                socketError(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="SendComplete" />event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected void OnSendComplete(EventArgs e)
        {
            var sendComplete = this.SendComplete;
            if (sendComplete != null)
            {
                sendComplete(this, e);
            }
        }

        /// <summary>
        /// Gets or sets the local port.
        /// </summary>
        /// <value>The local port.</value>
        public int LocalPort { get; set; }

        /// <summary>
        /// Gets or sets the remote host.
        /// </summary>
        /// <value>The remote host.</value>
        public string RemoteHost { get; set; }

        /// <summary>
        /// Gets or sets the remote port.
        /// </summary>
        /// <value>The remote port.</value>
        public int RemotePort { get; set; }

        /// <summary>
        /// Gets or sets the size of the buffer.
        /// </summary>
        /// <value>The size of the buffer.</value>
        public int BufferSize { get; set; }

        /// <summary>
        /// Gets the socket's state.
        /// </summary>
        /// <value>The state.</value>
        public SocketState State { get; private set; }

        /// <summary>
        /// Tells whether or not the socket has been closed.
        /// </summary>
        /// <value><c>true</c> if the socked is closed; otherwise, <c>false</c>.</value>
        public bool SocketClosed
        {
            get
            {
                return this.State == SocketState.Closed;
            }
        }

        /// <summary>
        /// Tells whether or not the socket is closing.
        /// </summary>
        /// <value><c>true</c> if the socked is closing; otherwise, <c>false</c>.</value>
        public bool SocketClosing
        {
            get
            {
                return this.State == SocketState.Closing;
            }
        }

        /// <summary>
        /// Tells whether or not the socket is connected.
        /// </summary>
        /// <value><c>true</c> if the socked is connected; otherwise, <c>false</c>.</value>
        public bool SocketConnected
        {
            get
            {
                return this.State == SocketState.Connected;
            }
        }

        /// <summary>
        /// Tells whether or not the socket is connecting.
        /// </summary>
        /// <value><c>true</c> if the socked is connecting; otherwise, <c>false</c>.</value>
        public bool SocketConnecting
        {
            get
            {
                return this.State == SocketState.Connecting;
            }
        }

        /// <summary>
        /// Tells whether or not the socket is listening.
        /// </summary>
        /// <value><c>true</c> if the socked is listening; otherwise, <c>false</c>.</value>
        public bool SocketListening
        {
            get
            {
                return this.State == SocketState.Listening;
            }
        }

        /// <summary>
        /// Closing the listener completes the pending accept with ObjectDisposedException. It is
        /// swallowed so that Close ends the accept loop without raising SocketError.
        /// </summary>
        private void AcceptCallback(IAsyncResult ar)
        {
            try
            {
                Socket listener = (Socket)ar.AsyncState;

                Socket socket = null;
                try
                {
                    socket = listener.EndAccept(ar);
                }
                catch (SocketException ex) when (ex.SocketErrorCode != System.Net.Sockets.SocketError.OperationAborted)
                {
                    this.OnSocketError(new SocketErrorEventArgs(ex.ErrorCode, ex.Message));
                }

                if (socket != null && socket.Connected)
                {
                    // The accepted socket goes only to ConnectRequest handlers, which decide
                    // whether to keep it or close it. TextConnection closes it when it already has
                    // a client.
                    this.OnConnectRequest(new ConnectRequestEventArgs(socket));
                }

                // Re-arms the accept so later clients are still offered. The loop ends only when
                // the listener is closed.
                listener.BeginAccept(new AsyncCallback(this.AcceptCallback), listener);
            }
            catch (ObjectDisposedException)
            {
            }
            // Since .NET 7 the End methods report a closed socket this way instead.
            catch (SocketException ex) when (ex.SocketErrorCode == System.Net.Sockets.SocketError.OperationAborted)
            {
            }
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                client.EndConnect(ar);

                if (client.Connected)
                {
                    // Each connection gets its own buffer of BufferSize bytes (1024 unless
                    // changed).
                    StateObject state = new StateObject(this.BufferSize, client);

                    // State is set before Connected is raised, so handlers such as
                    // TextConnection.UpdateIsOpen already see SocketState.Connected.
                    this.State = SocketState.Connected;

                    this.OnConnected(EventArgs.Empty);

                    client.BeginReceive(state.Buffer, 0, this.BufferSize, SocketFlags.None, new AsyncCallback(this.ReceiveCallback), state);
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException ex)
            {
                // The error is reported before the socket is closed, and it is not rethrown.
                // Callers learn of failures only through SocketError.
                this.OnSocketError(new SocketErrorEventArgs(ex.ErrorCode, ex.Message));
                this.CloseSocket();
            }
        }

        /// <summary>
        /// Receive loop. Each completion raises DataArrival and then re-arms the receive on the
        /// same buffer. The next receive starts only after the handlers return, so the buffer is
        /// not overwritten while they run; a handler that keeps the bytes after returning must copy
        /// them. A read of zero bytes means the peer shut down its side, so Closed is raised and
        /// the socket is torn down.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                StateObject state = (StateObject)ar.AsyncState;
                Socket socket = state.WorkSocket;

                int bytesRead = socket.EndReceive(ar);
                if (bytesRead > 0)
                {
                    this.OnDataArrival(new DataArrivalEventArgs(state.Buffer, bytesRead));

                    socket.BeginReceive(state.Buffer, 0, this.BufferSize, SocketFlags.None, new AsyncCallback(this.ReceiveCallback), state);
                }
                else
                {
                    // Raised before teardown, so handlers still see State as Connected.
                    this.OnClosed(EventArgs.Empty);

                    this.CloseSocket();
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException ex)
            {
                this.OnSocketError(new SocketErrorEventArgs(ex.ErrorCode, ex.Message));
                this.CloseSocket();
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket socket = ar.AsyncState as Socket;
                socket.EndSend(ar);

                this.OnSendComplete(EventArgs.Empty);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException ex)
            {
                this.OnSocketError(new SocketErrorEventArgs(ex.ErrorCode, ex.Message));
                this.CloseSocket();
            }
        }

        /// <summary>
        /// Can run more than once for the same connection, for example from a Closed handler and
        /// then again from ReceiveCallback. Because m_socket is set to null here, the second run
        /// only changes State. Shutdown is tried only while connected, since it is not valid on a
        /// listening or unconnected socket.
        /// </summary>
        private void CloseSocket()
        {
            this.State = SocketState.Closing;

            if (this.m_socket != null)
            {
                if (this.m_socket.Connected)
                {
                    this.m_socket.Shutdown(SocketShutdown.Both);
                }
                this.m_socket.Close();
                this.m_socket = null;
            }

            this.State = SocketState.Closed;
        }

        /// <summary>
        /// Accepts an incoming connection.
        /// </summary>
        /// <param name="socket">Incoming connection socket.</param>
        public void Accept(Socket socket)
        {
            // The socket is treated as connected at once. No Connected event is raised for an
            // accepted socket.
            StateObject state = new StateObject(this.BufferSize, socket);

            this.State = SocketState.Connected;

            this.m_socket = socket;
            socket.BeginReceive(state.Buffer, 0, this.BufferSize, SocketFlags.None, new AsyncCallback(this.ReceiveCallback), state);
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void Close()
        {
            // Closing an already closed socket does nothing, and Close never raises Closed.
            if (!this.SocketClosed)
            {
                this.CloseSocket();
            }
        }

        /// <summary>
        /// Connects to a remote host.
        /// </summary>
        public void Connect()
        {
            // Calls are ignored while connecting or connected.
            if (!this.SocketConnected && !this.SocketConnecting)
            {
                IPAddress remoteAddress = null;
                switch (Uri.CheckHostName(this.RemoteHost))
                {
                    case UriHostNameType.IPv4:
                        remoteAddress = IPAddress.Parse(this.RemoteHost);
                        break;

                    default:
                        // Resolution is synchronous and blocks the caller. A failed lookup throws
                        // here, to the caller, rather than through SocketError.
                        IPHostEntry hostEntry = Dns.GetHostEntry(this.RemoteHost);
                        foreach (IPAddress address in hostEntry.AddressList)
                        {
                            if (address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                remoteAddress = address;
                                break;
                            }
                        }

                        break;
                }

                if (remoteAddress == null)
                {
                    throw new InvalidOperationException("No suitable IPv4 address found.");
                }

                this.State = SocketState.Connecting;

                this.m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Completion arrives in ConnectCallback on a thread-pool thread, so Connected,
                // DataArrival, Closed and SocketError are raised on such threads, not on the
                // caller's.
                this.m_socket.BeginConnect(new IPEndPoint(remoteAddress, this.RemotePort), new AsyncCallback(this.ConnectCallback), this.m_socket);
            }
        }

        /// <summary>
        /// Connects to a remote host.
        /// </summary>
        /// <param name="remoteHost">Remote host (can be a DNS name or an IP address in string form).</param>
        /// <param name="remotePort">Remote host port.</param>
        public void Connect(string remoteHost, int remotePort)
        {
            this.RemoteHost = remoteHost;
            this.RemotePort = remotePort;

            this.Connect();
        }

        /// <summary>
        /// Starts listening to a local port.
        /// </summary>
        public void Listen()
        {
            if (!this.SocketListening)
            {
                this.State = SocketState.Listening;

                this.m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Binds all local IPv4 interfaces. A port already in use throws from Bind, to the
                // caller.
                try
                {
                    this.m_socket.Bind(new IPEndPoint(IPAddress.Any, this.LocalPort));
                    // Backlog of one pending connection. Further requests that arrive before the
                    // accept is re-armed may be refused by the operating system.
                    this.m_socket.Listen(1);
                    this.m_socket.BeginAccept(new AsyncCallback(this.AcceptCallback), this.m_socket);
                }
                catch
                {
                    this.CloseSocket();
                    throw;
                }
            }
        }

        /// <summary>
        /// Starts listening to a local port.
        /// </summary>
        /// <param name="localPort">Local host port.</param>
        public void Listen(int localPort)
        {
            this.LocalPort = localPort;

            this.Listen();
        }

        /// <summary>
        /// Sends data to the remote host.
        /// </summary>
        /// <param name="data">Data to be sent to the remote host.</param>
        public void Send(byte[] data)
        {
            // Unless connected, data is dropped without an error or event.
            if (this.SocketConnected && this.m_socket != null)
            {
                this.m_socket.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(this.SendCallback), this.m_socket);
            }
        }

        /// <summary>
        /// Sends data to the remote host.
        /// </summary>
        /// <param name="data">Data to be sent to the remote host.</param>
        public void Send(string data)
        {
            // Each char becomes one byte. For example, 'é' (U+00E9) is sent as 0xE9, and chars
            // above U+00FF are replaced by '?' by the encoding's default fallback.
            byte[] dataBytes = System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes(data);

            this.Send(dataBytes);
        }

        /// <summary>
        /// Sends a line of data to the remote host.
        /// </summary>
        /// <param name="line">Line of data to be sent to the remote host.</param>
        public void SendLine(string line)
        {
            // Environment.NewLine depends on the platform: "\r\n" on Windows, "\n" elsewhere.
            // TextConnection.SendLine appends its own terminator instead.
            this.Send(line + Environment.NewLine);
        }

        /// <summary>
        /// Carries the buffer and its socket through each asynchronous receive.
        /// </summary>
        private class StateObject
        {
            public byte[] Buffer;

            public StateObject(int bufferSize, Socket workSocket)
            {
                this.WorkSocket = workSocket;
                this.Buffer = new byte[bufferSize];
            }

            public Socket WorkSocket { get; private set; }
        }
    }
}
