/*
 * Maintains a client WebSocket to a streaming service. Start connects, sends an authentication
 * message carrying the API key, raises Connected and then queues a receive loop on the thread
 * pool. The loop assembles each text message from its frames and raises MessageReceived with the
 * whole string. A close frame from the server, a WebSocketException and Stop all go through
 * DestroyWebSocket, which disposes the socket and raises Closed.
 */
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss
{
    public class WebSocketService : IWebSocketService
    {
        private string _uri;
        private string _apiKey;
        /// <summary>
        /// Created with the default constructor, so it can never be cancelled; shutdown relies on
        /// Abort instead.
        /// </summary>
        private CancellationToken _cancellationToken;

        private ClientWebSocket _webSocket = null;

        public WebSocketService(string uri, string apiKey)
        {
            _uri = uri;
            _apiKey = apiKey;
            _cancellationToken = new CancellationToken();
        }

        public event EventHandler Connected;
        public event EventHandler Closed;
        public event EventHandler<MessageEventArgs> MessageReceived;

        public async Task Start()
        {
            // Each Start creates a fresh socket, since a ClientWebSocket cannot be reconnected
            // once closed.
            _webSocket = new ClientWebSocket();

            // Connect to Websocket
            await Connect();

            // Authenticate Websocket
            await Authenticate();
            
            // Call Connected event
            Connected?.Invoke(this, EventArgs.Empty);

            // Initialize buffer listener
            ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadProc));
        }

        public void Stop()
        {
            if(_webSocket != null)
            {
                // Abort ends any receive pending in the loop, so the loop does not keep waiting on
                // a socket about to be disposed.
                _webSocket.Abort();
            }
            
            DestroyWebSocket();
        }

        private void DestroyWebSocket()
        {
            // Closed is raised only when a socket existed, so a second call, also one from another
            // thread, does nothing.
            var webSocket = Interlocked.Exchange(ref _webSocket, null);
            if (webSocket == null) return;

            webSocket.Dispose();

            // Call closed event
            Closed?.Invoke(this, EventArgs.Empty);
        }

        private async Task Connect()
        {
            await _webSocket.ConnectAsync(new Uri(_uri), _cancellationToken);
        }

        private async Task Authenticate()
        {
            string sendMessage = "{ \"type\": \"authentication\", \"apikey\": \"" + _apiKey + "\" }";

            // Produce Byte Collection
            var sendBuffer = Encoding.ASCII.GetBytes(sendMessage);
            var sendBuf = new ArraySegment<byte>(sendBuffer);

            // Send message over websocket
            await _webSocket.SendAsync(sendBuf, WebSocketMessageType.Text, true, _cancellationToken);
        }

        private async void ThreadProc(object state)
        {
            // Messages longer than 8192 bytes arrive over several receives and are joined in
            // messageBuffer before being raised.
            byte[] buffer = new byte[8192];
            var buf = new ArraySegment<byte>(buffer);
            StringBuilder messageBuffer = new StringBuilder();
            Decoder decoder = Encoding.UTF8.GetDecoder();

            try
            {
                // After Stop sets the field to null, reading State here throws, and the loop then
                // ends in the NullReferenceException handler.
                while (_webSocket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult result = await _webSocket.ReceiveAsync(buf, _cancellationToken);

                    // If the message is a closed message
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        // Replying with a close of its own completes the close handshake before
                        // the socket is disposed.
                        await _webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, _cancellationToken);

                        DestroyWebSocket();
                        break;
                    }

                    // Each frame is decoded as UTF-8; the decoder keeps partial characters that
                    // span frames.
                    char[] chars = new char[decoder.GetCharCount(buffer, 0, result.Count)];
                    decoder.GetChars(buffer, 0, result.Count, chars, 0);
                    messageBuffer.Append(chars);

                    if (result.EndOfMessage)
                    {
                        // Handlers run on this loop's thread, so no further frames are read until
                        // they return.
                        MessageReceived?.Invoke(this, new MessageEventArgs(messageBuffer.ToString()));

                        messageBuffer.Clear();
                    }
                }
            }
            catch (NullReferenceException e)
            {
                Console.WriteLine("NullReferenceException: " + e.Message);
            }
            catch (WebSocketException e)
            {
                Console.WriteLine("WebSocketException: " + e.Message);

                // A failed receive leaves the socket unusable, so it is destroyed here and Closed
                // is raised; the null-reference and cancellation handlers do not destroy it.
                DestroyWebSocket();
            }
            catch (OperationCanceledException e)
            {
                // On .NET (Core) a receive pending when Stop aborts the socket ends this way.
                Console.WriteLine("OperationCanceledException: " + e.Message);
            }
        }
    }
}
