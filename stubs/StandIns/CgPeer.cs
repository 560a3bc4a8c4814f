// Stand-in for the CG graphics engines the program talks to over TCP text lines (006 CgServices):
//  - Viz Trio socket and Intelligent Interface: the program connects to CgTcpConnectionHost:CgTcpConnectionPort
//    (5000) by default (this peer listens), or listens there itself (connection type Server: this peer connects).
//    Requests to the program: "tvg_viz_read 0 101 Tab1 Tab2", "on_air_get ...", "tvg_live_insert_read <id> <page>"
//    (Viz) or "X\f1\f2\101\tab1\tab2\\" (Intelligent Interface); it answers "tvg_set_tab <name> <value>" or
//    "R\1\v1\v2\\".
//  - Gardadex XPression: the program connects to GardadexTalkRemotePort (7788; this peer listens and sees
//    "TEMPLATEDATA <template>:<tab>:<value>") and listens on GardadexTalkLocalPort (7789; a second peer connects
//    and sends "SRDI READ <page> [template]").
//  - TV Graphics EGC: the program connects to TvGraphicsEgcPort (5555; this peer listens) and sends one JSON line
//    per command; replies are lines like: msg id="101" response="Show" result="success".
// Lines go out ending "\r\n" (the program splits on "\n", or on its platform's newline, and trims), encoded
// ISO-8859-1 (the program's default CgEncoding) unless another encoding is given; lines that come in are split
// on "\n" with a trailing "\r" dropped.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace StandIns
{
    public sealed class CgPeer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private readonly Encoding _encoding;
        private readonly List<TcpClient> _connections = new List<TcpClient>();
        private readonly string[] _sendOnConnect;
        private readonly SemaphoreSlim _connected = new SemaphoreSlim(0);

        private CgPeer(Encoding encoding, string[] sendOnConnect)
        {
            _encoding = encoding ?? Encoding.Latin1;
            _sendOnConnect = sendOnConnect ?? Array.Empty<string>();
        }

        private CgPeer(int port, Encoding encoding, string[] sendOnConnect) : this(encoding, sendOnConnect)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(AcceptLoop);
        }

        /// <summary>Listens on 127.0.0.1:port (0 picks a free port); sendOnConnect goes to each client that connects.</summary>
        public static CgPeer Listen(int port, Encoding encoding = null, params string[] sendOnConnect) => new CgPeer(port, encoding, sendOnConnect);

        /// <summary>Connects to host:port, retrying for up to 10 s while the program's listener is not up.</summary>
        public static CgPeer Connect(string host, int port, Encoding encoding = null)
        {
            var peer = new CgPeer(encoding, null);
            DateTime until = DateTime.UtcNow.AddSeconds(10);
            while (true)
            {
                var client = new TcpClient();
                try
                {
                    client.Connect(host, port);
                    peer.Port = port;
                    peer.Attach(client);
                    return peer;
                }
                catch (SocketException) when (DateTime.UtcNow < until)
                {
                    client.Dispose();
                    Thread.Sleep(200);
                }
            }
        }

        public int Port { get; private set; }
        /// <summary>Every line that came in, in order.</summary>
        public BlockingCollection<string> Lines { get; } = new BlockingCollection<string>();
        public event Action<string> LineReceived;
        /// <summary>Connections, closes and sent lines ("> line").</summary>
        public event Action<string> Logged;
        public event Action Closed;

        /// <summary>Sends one line to every open connection.</summary>
        public void Send(string line)
        {
            byte[] bytes = _encoding.GetBytes(line + "\r\n");
            lock (_connections)
            {
                foreach (TcpClient connection in _connections.Where(x => x.Connected))
                {
                    connection.GetStream().Write(bytes);
                }
            }
            Logged?.Invoke("> " + line);
        }

        /// <summary>The next line that comes in, or null after the timeout.</summary>
        public string ReadLine(TimeSpan timeout) => Lines.TryTake(out string line, timeout) ? line : null;

        /// <summary>True once a connection is open (at once for Connect).</summary>
        public bool WaitForConnection(TimeSpan timeout)
        {
            if (!_connected.Wait(timeout))
            {
                return false;
            }
            _connected.Release();
            return true;
        }

        public void Dispose()
        {
            _stop.Cancel();
            _listener?.Stop();
            lock (_connections)
            {
                _connections.ForEach(x => x.Dispose());
            }
        }

        private async Task AcceptLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                try
                {
                    Attach(await _listener.AcceptTcpClientAsync(_stop.Token));
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private void Attach(TcpClient client)
        {
            lock (_connections)
            {
                _connections.Add(client);
            }
            Logged?.Invoke("connected: " + client.Client.RemoteEndPoint);
            byte[] bytes = _encoding.GetBytes(string.Concat(_sendOnConnect.Select(x => x + "\r\n")));
            client.GetStream().Write(bytes);
            foreach (string line in _sendOnConnect)
            {
                Logged?.Invoke("> " + line);
            }
            _connected.Release();
            Task.Run(() => ReadLoop(client));
        }

        private async Task ReadLoop(TcpClient client)
        {
            Decoder decoder = _encoding.GetDecoder();
            var buffer = new byte[4096];
            var chars = new char[_encoding.GetMaxCharCount(buffer.Length)];
            var text = new StringBuilder();
            try
            {
                int read;
                while ((read = await client.GetStream().ReadAsync(buffer, _stop.Token)) > 0)
                {
                    text.Append(chars, 0, decoder.GetChars(buffer, 0, read, chars, 0));
                    string all = text.ToString();
                    int newline;
                    while ((newline = all.IndexOf('\n')) >= 0)
                    {
                        string line = all.Substring(0, newline).TrimEnd('\r');
                        all = all.Substring(newline + 1);
                        Lines.Add(line);
                        LineReceived?.Invoke(line);
                    }
                    text.Clear().Append(all);
                }
            }
            catch (Exception)
            {
            }
            lock (_connections)
            {
                _connections.Remove(client);
            }
            client.Dispose();
            Logged?.Invoke("closed");
            Closed?.Invoke();
        }
    }
}
