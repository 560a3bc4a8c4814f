// Stand-in for the NGSS live websocket (wss://api.ngss.nba.com:10001/ws and the arenas' ws://...:9001/ws): a
// websocket server on ws://127.0.0.1:<port>/ws (the program reaches it through the NgssTestUri setting). Each
// client must first send the authentication message {"type":"authentication","apikey":"..."} (with an expected
// key given, another key is refused with a policy-violation close); then the file's lines are sent as text
// messages, each after the "delay" (milliseconds) it carries - the file format MockWebSocketService replays:
// one JSON object a line, the line sent whole. Blank lines are skipped. The socket stays open afterwards.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace StandIns
{
    public sealed class NgssStandIn : LoopbackServer
    {
        private readonly string _file;
        private readonly string _apiKey;

        private NgssStandIn(int port, string file, string apiKey) : base(port)
        {
            _file = Path.GetFullPath(file);
            _apiKey = apiKey;
            StartAccepting();
        }

        /// <summary>Starts the server on 127.0.0.1:port (0 picks a free port); apiKey null accepts any key.</summary>
        public static NgssStandIn Start(int port, string file, string apiKey = null) => new NgssStandIn(port, file, apiKey);

        /// <summary>The value for the NgssTestUri setting.</summary>
        public string Uri => $"ws://127.0.0.1:{Port}/ws";
        /// <summary>Every text message clients sent, the authentication messages first.</summary>
        public ConcurrentQueue<string> Received { get; } = new ConcurrentQueue<string>();

        protected override async Task Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    HttpRequestMessageData request = await new HttpReader(stream).ReadRequestAsync(stream, _stop.Token);
                    string key = request?.Header("Sec-WebSocket-Key");
                    if (request == null || !request.Target.Split('?')[0].Equals("/ws") || key == null)
                    {
                        await HttpReader.WriteResponseAsync(stream, 404, "text/plain", Encoding.UTF8.GetBytes("not found"), true, _stop.Token);
                        return;
                    }
                    string accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                    await HttpReader.WriteRawAsync(stream, $"HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: {accept}\r\n\r\n", _stop.Token);
                    Log("ngss: client connected " + request.Target);

                    using (WebSocket socket = WebSocket.CreateFromStream(stream, new WebSocketCreationOptions { IsServer = true }))
                    {
                        string auth = await ReceiveAsync(socket);
                        JsonNode authJson = auth == null ? null : JsonNode.Parse(auth);
                        if ((string)authJson?["type"] != "authentication" || (_apiKey != null && (string)authJson["apikey"] != _apiKey))
                        {
                            Log("ngss: authentication refused: " + auth);
                            await socket.CloseAsync(WebSocketCloseStatus.PolicyViolation, "authentication failed", _stop.Token);
                            return;
                        }
                        Log("ngss: authenticated");
                        Task receiving = ReceiveRest(socket);
                        foreach (string line in File.ReadLines(_file))
                        {
                            if (line.Trim().Length == 0)
                            {
                                continue;
                            }
                            int delay = 0;
                            (JsonNode.Parse(line)?["delay"] as JsonValue)?.TryGetValue(out delay);
                            await Task.WhenAny(Task.Delay(delay, _stop.Token), receiving);
                            if (receiving.IsCompleted || _stop.IsCancellationRequested)
                            {
                                break;
                            }
                            await socket.SendAsync(Encoding.UTF8.GetBytes(line), WebSocketMessageType.Text, true, _stop.Token);
                        }
                        Log("ngss: file sent");
                        await receiving;
                    }
                }
                catch (Exception e) when (e is IOException || e is OperationCanceledException || e is WebSocketException || e is ObjectDisposedException)
                {
                }
                Log("ngss: client gone");
            }
        }

        private async Task ReceiveRest(WebSocket socket)
        {
            try
            {
                while (await ReceiveAsync(socket) != null)
                {
                }
                if (socket.State == WebSocketState.CloseReceived)
                {
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, _stop.Token);
                }
            }
            catch (Exception e) when (e is IOException || e is OperationCanceledException || e is WebSocketException || e is ObjectDisposedException)
            {
            }
        }

        /// <summary>One whole text message, or null when the client closed.</summary>
        private async Task<string> ReceiveAsync(WebSocket socket)
        {
            var buffer = new byte[8192];
            var message = new MemoryStream();
            while (true)
            {
                WebSocketReceiveResult result = await socket.ReceiveAsync(buffer, _stop.Token);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    return null;
                }
                message.Write(buffer, 0, result.Count);
                if (result.EndOfMessage)
                {
                    string text = Encoding.UTF8.GetString(message.ToArray());
                    Received.Enqueue(text);
                    return text;
                }
            }
        }
    }
}
