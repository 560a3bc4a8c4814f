/*
 * Base for CG services that talk over one TCP connection. CgTcpConnectionType picks between
 * connecting out to a host and port, or listening on a port and accepting a single peer. Status
 * turns true on an outbound connect or an accepted peer, and false whenever the client is torn
 * down. Subclasses receive bytes through OnSocketDataArrived and send through SendLine or Send,
 * both of which drop data while no client is connected. The text encoding is looked up from
 * settings on every call to GetEncoding.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Sockets;
using System;
using System.Net.Sockets;
using System.Text;

namespace SportsDataInterface.Domain.CgServices
{
    public abstract class TcpCgService : BaseCgService
    {
        #region Members

        private GlobalSettingsManager _settingsManager;

        #endregion

        #region Members

        /// <summary>
        /// _client is the outbound or the accepted socket, never both. _server is set only in
        /// server mode.
        /// </summary>
        private TcpSocket _client = null;
        private TcpSocket _server = null;

        #endregion

        #region Constructors

        /// <summary>
        /// The Windows code pages are not built into .NET; this makes GetEncoding find them.
        /// </summary>
        static TcpCgService()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public TcpCgService()
        {
            var configurationContainer = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            _settingsManager = configurationContainer.GetSettingsManager<GlobalSettingsManager>();
        }

        #endregion

        #region Properties

        public override ISettingsManager SettingsManager { get { return _settingsManager; } }

        #endregion

        #region Methods

        public override void Start()
        {
            try
            {
                // CreateServer and CreateClient catch their own errors, so a failed listen or
                // connect is only logged and base.Start still runs.
                CreateSockets();
                base.Start();
                LogManager.Instance.LogMessage("cg", Name, "Service started");
            }
            catch (Exception e)
            {
                LogManager.Instance.LogError("cg", Name, $"Error starting service: {e.Message}");
            }
        }

        public override void Stop()
        {
            LogManager.Instance.LogMessage("cg", Name, "Service stopped");
            base.Stop();
            DestroySockets();
        }

        public override void Update()
        {
            // Recreating the sockets applies changed connection type, host or port. base.Update is
            // not called here.
            DestroySockets();
            CreateSockets();
        }

        #endregion

        #region Protected methods

        protected virtual void OnSocketDataArrived(byte[] data, int length)
        {

        }

        protected virtual void SendLine(string line)
        {
            // Nothing is queued; a line sent while disconnected is lost.
            if (_client != null && _client.SocketConnected)
            {
                _client.SendLine(line);
            }
        }

        protected virtual void Send(byte[] data)
        {
            if (_client != null && _client.SocketConnected)
            {
                _client.Send(data);
            }
        }

        protected virtual Encoding GetEncoding()
        {
            if (SettingsManager is GlobalSettingsManager settingsManager)
            {
                // An unlisted enum value, or settings that are not GlobalSettingsManager, fall
                // through to ISO-8859-1.
                switch (settingsManager.CgEncoding)
                {
                    case CgEncoding.Unicode: return Encoding.Unicode;
                    case CgEncoding.Utf32: return Encoding.UTF32;
                    case CgEncoding.Utf7: return Encoding.UTF7;
                    case CgEncoding.Utf8: return Encoding.UTF8;
                    case CgEncoding.Windows1252: return Encoding.GetEncoding("Windows-1252");
                    case CgEncoding.Windows1250: return Encoding.GetEncoding("Windows-1250");
                    case CgEncoding.Ascii: return Encoding.ASCII;
                    case CgEncoding.Iso88591: return Encoding.GetEncoding("iso-8859-1");
                }
            }
            // default method...
            return Encoding.GetEncoding("iso-8859-1");
        }

        #endregion

        #region Private methods

        private void DestroySockets()
        {
            DestroyClient();
            DestroyServer();
        }

        private void DestroyClient()
        {
            // False is reported even when there was no client to destroy.
            OnStatusChanged(false);
            if (_client != null)
            {
                // Handlers come off before Close, so the closing socket no longer reaches this
                // service.
                _client.DataArrival -= Client_DataArrival;
                _client.Connected -= Client_Connected;
                _client.Closed -= Client_Closed;
                _client.SocketError -= Client_SocketError;
                _client.Close();
                _client = null;
            }
        }

        private void DestroyServer()
        {
            if (_server != null)
            {
                _server.ConnectRequest -= Server_ConnectRequest;
                _server.Close();
                _server = null;
            }
        }

        private void CreateSockets()
        {
            // Any other connection type creates no socket.
            switch (_settingsManager.CgTcpConnectionType)
            {
                case TcpConnectionType.Server:
                    CreateServer();
                    break;
                case TcpConnectionType.Client:
                    // A null socket means connect outward using the configured host and port.
                    CreateClient(null);
                    break;
            }
        }

        private void CreateClient(Socket socket)
        {
            _client = new TcpSocket();
            _client.DataArrival += Client_DataArrival;
            _client.Connected += Client_Connected;
            _client.Closed += Client_Closed;
            _client.SocketError += Client_SocketError;
            if (socket == null)
            {
                try
                {
                    LogManager.Instance.LogMessage("cg", Name, "Client connecting...");
                    _client.Connect(_settingsManager.CgTcpConnectionHost, _settingsManager.CgTcpConnectionPort);
                }
                catch (Exception e)
                {
                    LogManager.Instance.LogError("cg", Name, $"Unable to create client socket: {e.Message}");
                }
            }
            else
            {
                _client.Accept(socket);
                LogManager.Instance.LogMessage("cg", Name, $"Server client connected");
            }
        }

        private void CreateServer()
        {
            try
            {
                _server = new TcpSocket();
                _server.ConnectRequest += Server_ConnectRequest;
                _server.Listen(_settingsManager.CgTcpConnectionPort);
                LogManager.Instance.LogMessage("cg", Name, "Server listening...");
            }
            catch (Exception e)
            {
                LogManager.Instance.LogError("cg", Name, $"Unable to create server socket: {e.Message}");
            }
        }

        private void Server_ConnectRequest(object sender, ConnectRequestEventArgs e)
        {
            // Only one peer at a time: further requests are closed until the current client is
            // destroyed. The listener keeps running meanwhile.
            if (_client == null)
            {
                LogManager.Instance.LogMessage("cg", Name, "Server_ConnectRequest");
                CreateClient(e.Socket);
                // Accepted peers count as active at once, while outbound clients wait for their
                // Connected event.
                OnStatusChanged(true);
            }
            else
            {
                e.Socket.Close();
            }
        }

        private void Client_SocketError(object sender, SocketErrorEventArgs e)
        {
            LogManager.Instance.LogError("cg", Name, $"Client error (code {e.ErrorCode}): {e.Message}");
            // A new client is made only in CreateSockets or on a server connect request, so in
            // client mode the service stays down until Start or Update.
            DestroyClient();
        }

        private void Client_Closed(object sender, EventArgs e)
        {
            LogManager.Instance.LogMessage("cg", Name, $"Client closed connection");
            DestroyClient();
        }

        private void Client_Connected(object sender, EventArgs e)
        {
            LogManager.Instance.LogMessage("cg", Name, $"Client connected");
            OnStatusChanged(true);
        }

        private void Client_DataArrival(object sender, DataArrivalEventArgs e)
        {
            // Forwards the raw bytes with their length; subclasses decode them in
            // OnSocketDataArrived.
            OnSocketDataArrived(e.Data, e.DataLength);
        }

        #endregion
    }
}
