/*
 * Replays recorded messages from a text file as if they were arriving over a web socket. The
 * constructor's uri argument is used as a file path. Start opens the file, raises Connected and
 * queues ThreadProc on the thread pool. ThreadProc reads one JSON line at a time, waits that
 * line's delay, then raises MessageReceived with the raw line text. Closed is raised when the loop
 * ends, and also by Stop after it closes the reader.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using System.IO;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss
{
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    public class MockWebSocketService : IWebSocketService
    {
        private string _filePath;

        private StreamReader _reader;

        public event EventHandler Connected;
        public event EventHandler Closed;
        public event EventHandler<MessageEventArgs> MessageReceived;

        public async Task Start()
        {
            _reader = new StreamReader(_filePath);
            Connected?.Invoke(this, EventArgs.Empty);

            // Start the thread
            ThreadPool.QueueUserWorkItem(ThreadProc);
        }

        public void Stop()
        {
            // Calling Stop before Start does nothing, because no reader exists yet.
            if (_reader == null) return;
            _reader.Close();
            Closed?.Invoke(this, EventArgs.Empty);
        }

        public MockWebSocketService(string uri)
        {
            _filePath = uri;
        }

        /// <summary>
        /// Each line must be a JSON object with an integer "delay" field, in milliseconds. For
        /// example, {"delay":500} is raised half a second after the line is read.
        /// </summary>
        private async void ThreadProc(Object state)
        {
            try
            {
                string line;
                while ((line = await _reader.ReadLineAsync()) != null)
                {
                    var json = JObject.Parse(line);
                    var delay = (int)json["delay"];

                    await Task.Delay(delay);

                    MessageReceived?.Invoke(this, new MessageEventArgs(line));
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex) when (ex is Newtonsoft.Json.JsonException || ex is ArgumentException
                || ex is FormatException || ex is OverflowException)
            {
            }
            finally
            {
                // This runs on every exit path: end of file, a reader closed by Stop, a malformed
                // line, or any other exception.
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }

    }
}
