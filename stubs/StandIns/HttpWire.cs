// Stand-in code (no product code replaced): the bit of HTTP/1.1 the stand-in servers speak - reads a request
// (headers, Content-Length or chunked body) from a stream and writes a response with a Content-Length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace StandIns
{
    public sealed class HttpRequestMessageData
    {
        public string Method { get; set; }
        public string Target { get; set; }
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body { get; set; } = Array.Empty<byte>();

        public string Header(string name) => Headers.TryGetValue(name, out string value) ? value : null;
        public string BodyText => Encoding.UTF8.GetString(Body);
    }

    internal sealed class HttpReader
    {
        private readonly Stream _stream;
        private byte[] _buffer = new byte[16384];
        private int _start, _end;

        public HttpReader(Stream stream)
        {
            _stream = stream;
        }

        /// <summary>Reads one request; null when the peer closed before sending one.</summary>
        public async Task<HttpRequestMessageData> ReadRequestAsync(Stream replyStream, CancellationToken ct)
        {
            string head = await ReadHeadAsync(ct);
            if (head == null)
            {
                return null;
            }
            string[] lines = head.Split("\r\n");
            // The HTTP version in the request line is neither checked nor kept, and anything after
            // the target is ignored.
            string[] first = lines[0].Split(' ');
            if (first.Length < 2)
            {
                throw new IOException("bad request line: " + lines[0]);
            }
            var request = new HttpRequestMessageData { Method = first[0], Target = first[1] };
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    // A header name sent twice keeps only its last value here, where HTTP/1.1 lets
                    // repeated fields be combined into a comma-separated list.
                    request.Headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
                }
            }
            if (string.Equals(request.Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                await WriteRawAsync(replyStream, "HTTP/1.1 100 Continue\r\n\r\n", ct);
            }
            if (string.Equals(request.Header("Transfer-Encoding"), "chunked", StringComparison.OrdinalIgnoreCase))
            {
                var body = new MemoryStream();
                while (true)
                {
                    int size = Convert.ToInt32((await ReadLineAsync(ct)).Split(';')[0].Trim(), 16);
                    if (size == 0)
                    {
                        // Trailer fields after the last chunk are read and dropped instead of
                        // being added to Headers.
                        while ((await ReadLineAsync(ct)).Length > 0) { }
                        break;
                    }
                    body.Write(await ReadBytesAsync(size, ct));
                    await ReadLineAsync(ct);
                }
                request.Body = body.ToArray();
            }
            else if (int.TryParse(request.Header("Content-Length"), out int length) && length > 0)
            {
                request.Body = await ReadBytesAsync(length, ct);
            }
            return request;
        }

        private async Task<string> ReadHeadAsync(CancellationToken ct)
        {
            while (true)
            {
                int index = IndexOf("\r\n\r\n"u8);
                if (index >= 0)
                {
                    string head = Encoding.Latin1.GetString(_buffer, _start, index - _start);
                    _start = index + 4;
                    return head;
                }
                if (!await FillAsync(ct))
                {
                    return null;
                }
            }
        }

        private async Task<string> ReadLineAsync(CancellationToken ct)
        {
            while (true)
            {
                int index = IndexOf("\r\n"u8);
                if (index >= 0)
                {
                    string line = Encoding.Latin1.GetString(_buffer, _start, index - _start);
                    _start = index + 2;
                    return line;
                }
                if (!await FillAsync(ct))
                {
                    throw new EndOfStreamException();
                }
            }
        }

        private async Task<byte[]> ReadBytesAsync(int count, CancellationToken ct)
        {
            while (_end - _start < count)
            {
                if (!await FillAsync(ct))
                {
                    throw new EndOfStreamException();
                }
            }
            byte[] bytes = _buffer.AsSpan(_start, count).ToArray();
            _start += count;
            return bytes;
        }

        private int IndexOf(ReadOnlySpan<byte> value)
        {
            int index = _buffer.AsSpan(_start, _end - _start).IndexOf(value);
            return index < 0 ? -1 : _start + index;
        }

        private async Task<bool> FillAsync(CancellationToken ct)
        {
            if (_start > 0)
            {
                Array.Copy(_buffer, _start, _buffer, 0, _end - _start);
                _end -= _start;
                _start = 0;
            }
            if (_end == _buffer.Length)
            {
                Array.Resize(ref _buffer, _buffer.Length * 2);
            }
            int read = await _stream.ReadAsync(_buffer.AsMemory(_end), ct);
            _end += read;
            return read > 0;
        }

        public static async Task WriteRawAsync(Stream stream, string text, CancellationToken ct)
        {
            await stream.WriteAsync(Encoding.Latin1.GetBytes(text), ct);
            await stream.FlushAsync(ct);
        }

        public static async Task WriteResponseAsync(Stream stream, int status, string contentType, byte[] body, bool close, CancellationToken ct)
        {
            var head = new StringBuilder();
            head.Append($"HTTP/1.1 {status} {Reason(status)}\r\n");
            if (contentType != null)
            {
                head.Append($"Content-Type: {contentType}\r\n");
            }
            head.Append($"Content-Length: {body.Length}\r\n");
            head.Append(close ? "Connection: close\r\n\r\n" : "Connection: keep-alive\r\n\r\n");
            await stream.WriteAsync(Encoding.Latin1.GetBytes(head.ToString()), ct);
            await stream.WriteAsync(body, ct);
            await stream.FlushAsync(ct);
        }

        private static string Reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 403: return "Forbidden";
                case 404: return "Not Found";
                case 500: return "Internal Server Error";
                case 503: return "Service Unavailable";
                // Statuses not listed get the reason phrase "Status" plus the number rather than
                // their standard phrase, for example 302 gives "Status 302" instead of "Found".
                default: return "Status " + status;
            }
        }
    }
}
