using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace SportsDataInterface.Tests.Api
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1 answering GET paths from a table (404 for the rest);
    /// it records each request's path with query, and the last request's headers.
    /// </summary>
    internal sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly IDictionary<string, string> _routes;

        public string Url { get; }
        public List<string> Requests { get; } = new List<string>();
        public NameValueCollection LastHeaders { get; private set; }

        public LocalHttpServer(IDictionary<string, string> routes)
        {
            _routes = routes;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}";
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            Task.Run(ServeAsync);
        }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                Requests.Add(context.Request.RawUrl);
                LastHeaders = context.Request.Headers;
                var found = _routes.TryGetValue(context.Request.Url.AbsolutePath, out var body);
                var bytes = Encoding.UTF8.GetBytes(found ? body : "");
                context.Response.StatusCode = found ? 200 : 404;
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();
    }
}
