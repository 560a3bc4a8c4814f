// Part of the stand-in servers: a TCP listener on 127.0.0.1 whose clients are each served on a task of their own.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace StandIns
{
    public abstract class LoopbackServer : IDisposable
    {
        private readonly TcpListener _listener;
        protected readonly CancellationTokenSource _stop = new CancellationTokenSource();

        protected LoopbackServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public int Port { get; }
        public event Action<string> Logged;

        public void Dispose()
        {
            _stop.Cancel();
            _listener.Stop();
        }

        protected void Log(string message) => Logged?.Invoke(message);

        /// <summary>Called by the subclass once its own fields are set.</summary>
        protected void StartAccepting() => Task.Run(AcceptLoop);

        protected abstract Task Serve(TcpClient client);

        private async Task AcceptLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync(_stop.Token);
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(client));
            }
        }
    }
}
