// Stand-in for the HTTPS API hosts the program calls: the sports-data API, the NGSS REST API, the MLB stats API,
// the reports API (POST /reports/v1/<id>, GET .../metadata), the GraphQL gateway (translatePage) with its sign-in
// (POST .../oauth2/token) and the download host. It is an HTTP proxy on 127.0.0.1: CONNECT host:port is answered
// over TLS with a certificate for that host (CertificateAuthority), plain "GET http://host/path" too.
//
// What DIR holds (<host> without its port, <path> without its query string):
//   DIR/<host>/<path>            answered as is (200) to any method: GET files of the REST APIs, or a fixed reply.
//   DIR/<host>/<path>.status     an error reply, checked first: first line "<code>" or "<code> <count>" (only the
//                                next <count> requests get it, then the path answers as usual); the rest is the body.
//   DIR/<host>/reports/<v>/<id>.json   the table of report <id>, in the reply's own shape:
//                                {"columns":[{"id":"playerId","key":"playerIds","name":"Player",...},...],
//                                 "data":[["123",...],...]}  (cells in column order). POST runs the report over it:
//                                each filter acts on the column whose "key" is the filter's key (none: ignored;
//                                operator eq (also when absent), neq, lt, lte, gt, gte, between, nbetween; a
//                                filter with a "direction" (last_x_games...) is ignored), then sortBy (by priority,
//                                dir asc|desc, on column ids), then limit. GET .../metadata answers {"id","columns"}.
//   DIR/<host>/<path>.json       for a POST of the GraphQL translatePage mutation to <path>:
//                                {"templates":{"team(SEA)":"Seattle",...},"ignoredPages":["999"]}; a template not
//                                in the table resolves to "".
//   .../oauth2/token (any host)  needs no file: grant_type authorization_code (needs code) or refresh_token (needs
//                                refresh_token) gets a fresh id_token/access_token, expires_in 3600 (and a
//                                refresh_token for authorization_code); anything else 400.
// Numbers compare as numbers, then dates as dates, else as ordinal text. Nothing else: 404.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace StandIns
{
    /// <summary>One request the web stand-in received (for tests that check what the program sent).</summary>
    public sealed class WebRequestRecord
    {
        public string Method { get; set; }
        public string Host { get; set; }
        public string Path { get; set; }
        public string Query { get; set; }
        public IReadOnlyDictionary<string, string> Headers { get; set; }
        public string Body { get; set; }
        public int Status { get; set; }
    }

    public sealed class WebStandIn : LoopbackServer
    {
        private readonly CertificateAuthority _ca;
        private readonly ConcurrentDictionary<string, int> _statusUses = new ConcurrentDictionary<string, int>();

        private WebStandIn(int port, string dataDirectory, string certsDirectory) : base(port)
        {
            DataDirectory = Path.GetFullPath(dataDirectory);
            _ca = new CertificateAuthority(certsDirectory ?? CertificateAuthority.DefaultCertsDirectory);
            StartAccepting();
        }

        /// <summary>Starts the proxy on 127.0.0.1:port (0 picks a free port, see Port).</summary>
        public static WebStandIn Start(int port, string dataDirectory, string certsDirectory = null) => new WebStandIn(port, dataDirectory, certsDirectory);

        public string DataDirectory { get; }
        public Uri ProxyUri => new Uri($"http://127.0.0.1:{Port}");
        /// <summary>For HttpClient.DefaultProxy (which ClientWebSocket uses too), or an HttpClientHandler's Proxy;
        /// 127.0.0.1 is bypassed, so the ngss and cg stand-ins stay reachable directly.</summary>
        public IWebProxy Proxy => new WebProxy(ProxyUri, true);
        public ConcurrentQueue<WebRequestRecord> Requests { get; } = new ConcurrentQueue<WebRequestRecord>();

        protected override async Task Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    Stream stream = client.GetStream();
                    var reader = new HttpReader(stream);
                    string tunnelHost = null;
                    while (true)
                    {
                        HttpRequestMessageData request = await reader.ReadRequestAsync(stream, _stop.Token);
                        if (request == null)
                        {
                            return;
                        }
                        if (request.Method == "CONNECT" && tunnelHost == null)
                        {
                            tunnelHost = HostOnly(request.Target);
                            await HttpReader.WriteRawAsync(stream, "HTTP/1.1 200 Connection Established\r\n\r\n", _stop.Token);
                            var ssl = new SslStream(stream, false);
                            await ssl.AuthenticateAsServerAsync(new SslServerAuthenticationOptions
                            {
                                ServerCertificateContext = _ca.For(tunnelHost),
                                ApplicationProtocols = new List<SslApplicationProtocol> { SslApplicationProtocol.Http11 },
                            }, _stop.Token);
                            stream = ssl;
                            reader = new HttpReader(ssl);
                            continue;
                        }
                        bool close = string.Equals(request.Header("Connection"), "close", StringComparison.OrdinalIgnoreCase);
                        (int status, string type, byte[] body) = Answer(request, tunnelHost);
                        await HttpReader.WriteResponseAsync(stream, status, type, body, close, _stop.Token);
                        if (close)
                        {
                            return;
                        }
                    }
                }
                catch (Exception e) when (e is IOException || e is OperationCanceledException || e is System.Security.Authentication.AuthenticationException || e is ObjectDisposedException)
                {
                    // The peer went away (or refused the certificate); nothing to answer.
                }
            }
        }

        private static string HostOnly(string hostAndPort)
        {
            if (hostAndPort.StartsWith("["))
            {
                return hostAndPort.Substring(1, hostAndPort.IndexOf(']') - 1);
            }
            int colon = hostAndPort.LastIndexOf(':');
            return colon > 0 ? hostAndPort.Substring(0, colon) : hostAndPort;
        }

        private (int, string, byte[]) Answer(HttpRequestMessageData request, string tunnelHost)
        {
            string host = tunnelHost;
            string target = request.Target;
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                var uri = new Uri(target);
                host = uri.Host;
                target = uri.PathAndQuery;
            }
            host = host ?? HostOnly(request.Header("Host") ?? "localhost");
            int q = target.IndexOf('?');
            string path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
            var record = new WebRequestRecord
            {
                Method = request.Method,
                Host = host,
                Path = path,
                Query = q < 0 ? "" : target.Substring(q + 1),
                Headers = new Dictionary<string, string>(request.Headers, StringComparer.OrdinalIgnoreCase),
                Body = request.BodyText,
            };
            (int, string, byte[]) answer;
            try
            {
                answer = Route(request, host, path);
            }
            catch (Exception e)
            {
                answer = Json(400, new JsonObject { ["error"] = e.Message });
            }
            record.Status = answer.Item1;
            Requests.Enqueue(record);
            Log($"{request.Method} {host}{target} -> {answer.Item1}");
            return answer;
        }

        private (int, string, byte[]) Route(HttpRequestMessageData request, string host, string path)
        {
            string[] segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (segments.Any(x => x == ".." || x == ".") || host.Contains("..") || host.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return Json(400, new JsonObject { ["error"] = "bad path" });
            }
            string file = Path.Combine(new[] { DataDirectory, host }.Concat(segments).ToArray());

            if (File.Exists(file + ".status"))
            {
                string[] lines = File.ReadAllLines(file + ".status");
                string[] head = lines[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                int uses = _statusUses.AddOrUpdate(file, 1, (k, n) => n + 1);
                if (head.Length < 2 || uses <= int.Parse(head[1]))
                {
                    string body = string.Join("\n", lines.Skip(1));
                    return (int.Parse(head[0]), body.TrimStart().StartsWith("{") ? "application/json" : "text/plain", Encoding.UTF8.GetBytes(body));
                }
            }
            if (File.Exists(file))
            {
                return (200, ContentType(file), File.ReadAllBytes(file));
            }

            Match report = Regex.Match(path, "^/reports/([^/]+)/([^/]+)(/metadata)?/?$");
            if (report.Success)
            {
                string tableFile = Path.Combine(DataDirectory, host, "reports", report.Groups[1].Value, report.Groups[2].Value + ".json");
                if (!File.Exists(tableFile))
                {
                    return Json(404, new JsonObject { ["error"] = "no such report" });
                }
                JsonObject table = JsonNode.Parse(File.ReadAllText(tableFile)).AsObject();
                if (report.Groups[3].Success && request.Method == "GET")
                {
                    return Json(200, new JsonObject { ["id"] = report.Groups[2].Value, ["columns"] = table["columns"].DeepClone() });
                }
                if (!report.Groups[3].Success && request.Method == "POST")
                {
                    return RunReport(table, JsonNode.Parse(request.BodyText));
                }
            }
            if (request.Method == "POST" && path.EndsWith("/oauth2/token"))
            {
                return IssueToken(request.BodyText);
            }
            if (request.Method == "POST" && request.BodyText.Contains("translatePage"))
            {
                return File.Exists(file + ".json")
                    ? TranslatePage(JsonNode.Parse(File.ReadAllText(file + ".json")), request.BodyText)
                    : Json(404, new JsonObject { ["error"] = "no translatePage table" });
            }
            return (404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".json": return "application/json";
                case ".xml": return "application/xml";
                case ".csv": return "text/csv";
                case ".txt": return "text/plain";
                case ".html": return "text/html";
                default:
                    using (var reader = new StreamReader(file))
                    {
                        int c = reader.Read();
                        return c == '{' || c == '[' ? "application/json" : "application/octet-stream";
                    }
            }
        }

        private static (int, string, byte[]) Json(int status, JsonNode node) => (status, "application/json", Encoding.UTF8.GetBytes(node.ToJsonString()));

        #region Reports API

        private static (int, string, byte[]) RunReport(JsonObject table, JsonNode parameters)
        {
            JsonArray columns = table["columns"].AsArray();
            List<JsonArray> rows = table["data"].AsArray().Select(x => x.AsArray()).ToList();

            foreach (JsonNode filter in parameters?["filters"]?.AsArray() ?? new JsonArray())
            {
                string key = (string)filter["key"];
                int column = IndexOf(columns, "key", key);
                if (column < 0 || filter["direction"] != null)
                {
                    continue;
                }
                string op = (string)filter["operator"] ?? "eq";
                string[] values = (filter["values"]?.AsArray() ?? new JsonArray()).Select(x => (string)x).ToArray();
                rows = rows.Where(row => Matches(Cell(row, column), op, values)).ToList();
            }

            columns = columns.DeepClone().AsArray();
            IEnumerable<JsonArray> ordered = rows;
            JsonNode[] sortBy = (parameters?["sortBy"]?.AsArray() ?? new JsonArray()).OrderBy(x => (int?)x["priority"] ?? 0).ToArray();
            IOrderedEnumerable<JsonArray> sorted = null;
            foreach (JsonNode sort in sortBy)
            {
                int column = IndexOf(columns, "id", (string)sort["id"]);
                if (column < 0)
                {
                    continue;
                }
                string dir = (string)sort["dir"] == "desc" ? "desc" : "asc";
                columns[column]["sorted"] = true;
                columns[column]["sortDirection"] = dir;
                columns[column]["sortPriority"] = (int?)sort["priority"] ?? 0;
                var comparer = Comparer<string>.Create(Compare);
                Func<JsonArray, string> cell = row => Cell(row, column);
                sorted = sorted == null
                    ? (dir == "desc" ? ordered.OrderByDescending(cell, comparer) : ordered.OrderBy(cell, comparer))
                    : (dir == "desc" ? sorted.ThenByDescending(cell, comparer) : sorted.ThenBy(cell, comparer));
            }
            ordered = sorted ?? ordered;

            int? limit = (int?)parameters?["limit"];
            if (limit > 0)
            {
                ordered = ordered.Take(limit.Value);
            }
            var data = new JsonArray(ordered.Select(x => (JsonNode)x.DeepClone()).ToArray());
            return Json(200, new JsonObject { ["columns"] = columns, ["data"] = data, ["messages"] = new JsonArray() });
        }

        private static int IndexOf(JsonArray columns, string property, string value)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                if ((string)columns[i][property] == value)
                {
                    return i;
                }
            }
            return -1;
        }

        private static string Cell(JsonArray row, int column)
        {
            JsonNode cell = column < row.Count ? row[column] : null;
            if (cell == null)
            {
                return "";
            }
            return cell is JsonValue value && value.TryGetValue(out string text) ? text : cell.ToJsonString();
        }

        private static bool Matches(string cell, string op, string[] values)
        {
            switch (op)
            {
                case "eq": return values.Any(x => Compare(cell, x) == 0);
                case "neq": return !values.Any(x => Compare(cell, x) == 0);
                case "lt": return Compare(cell, values[0]) < 0;
                case "lte": return Compare(cell, values[0]) <= 0;
                case "gt": return Compare(cell, values[0]) > 0;
                case "gte": return Compare(cell, values[0]) >= 0;
                case "between": return Compare(cell, values[0]) >= 0 && Compare(cell, values[1]) <= 0;
                case "nbetween": return !(Compare(cell, values[0]) >= 0 && Compare(cell, values[1]) <= 0);
                default: throw new InvalidOperationException("unknown operator " + op);
            }
        }

        private static int Compare(string a, string b)
        {
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            if (double.TryParse(a, System.Globalization.NumberStyles.Float, culture, out double x) && double.TryParse(b, System.Globalization.NumberStyles.Float, culture, out double y))
            {
                return x.CompareTo(y);
            }
            if (DateTimeOffset.TryParse(a, culture, System.Globalization.DateTimeStyles.AssumeUniversal, out DateTimeOffset d) && DateTimeOffset.TryParse(b, culture, System.Globalization.DateTimeStyles.AssumeUniversal, out DateTimeOffset e))
            {
                return d.CompareTo(e);
            }
            return string.CompareOrdinal(a, b);
        }

        #endregion

        #region GraphQL gateway and sign-in

        private static readonly string JsonString = "\"(?:[^\"\\\\]|\\\\.)*\"";

        private static (int, string, byte[]) TranslatePage(JsonNode table, string body)
        {
            string query = (string)JsonNode.Parse(body)["query"];
            Match page = Regex.Match(query, "pageNumber:\\s*(" + JsonString + ")");
            Match templates = Regex.Match(query, "templates:\\s*(\\[\\s*(?:" + JsonString + "\\s*,?\\s*)*\\])");
            if (!page.Success || !templates.Success)
            {
                return Json(400, new JsonObject { ["errors"] = new JsonArray(new JsonObject { ["message"] = "translatePage needs pageNumber and templates" }) });
            }
            string pageNumber = (string)JsonNode.Parse(page.Groups[1].Value);
            bool ignored = (table["ignoredPages"]?.AsArray() ?? new JsonArray()).Any(x => (string)x == pageNumber);
            var resolved = new JsonArray();
            if (!ignored)
            {
                int order = 0;
                foreach (JsonNode template in JsonNode.Parse(templates.Groups[1].Value).AsArray())
                {
                    resolved.Add(new JsonObject { ["order"] = order++, ["resolvedTemplate"] = (string)table["templates"]?[(string)template] ?? "" });
                }
            }
            var result = new JsonObject { ["pageNumber"] = pageNumber, ["isPageNumberIgnored"] = ignored, ["resolvedTemplates"] = resolved };
            return Json(200, new JsonObject { ["data"] = new JsonObject { ["translatePage"] = new JsonArray(result) } });
        }

        /// <summary>
        /// Unlike an OAuth 2.0 authorization server, which must check the code or refresh token it
        /// is given, this one only checks two things: that grant_type is one of the two it knows,
        /// and that the matching field is present and non-empty. Any such value, even one it never
        /// issued, gets fresh tokens. client_id, redirect_uri and any client credentials are
        /// ignored, and request headers never reach this method.
        /// </summary>
        private static (int, string, byte[]) IssueToken(string body)
        {
            Dictionary<string, string> form = body.Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Split('=', 2))
                .ToDictionary(x => Uri.UnescapeDataString(x[0].Replace('+', ' ')), x => x.Length > 1 ? Uri.UnescapeDataString(x[1].Replace('+', ' ')) : "");
            form.TryGetValue("grant_type", out string grant);
            string needed = grant == "authorization_code" ? "code" : grant == "refresh_token" ? "refresh_token" : null;
            if (needed == null)
            {
                return Json(400, new JsonObject { ["error"] = "unsupported_grant_type" });
            }
            if (!form.TryGetValue(needed, out string given) || given.Length == 0)
            {
                return Json(400, new JsonObject { ["error"] = "invalid_request" });
            }
            // The id_token here is an opaque random string, whereas OpenID Connect defines an
            // id_token as a signed JWT that carries claims, so no claims can be read from it. Each
            // call makes new GUID-based values, so successive answers differ, and expires_in is
            // fixed at 3600 whatever the request asks.
            var token = new JsonObject
            {
                ["id_token"] = "standin-id-" + Guid.NewGuid().ToString("N"),
                ["access_token"] = "standin-access-" + Guid.NewGuid().ToString("N"),
                ["expires_in"] = 3600,
                ["token_type"] = "Bearer",
            };
            if (grant == "authorization_code")
            {
                token["refresh_token"] = "standin-refresh-" + Guid.NewGuid().ToString("N");
            }
            return Json(200, token);
        }

        #endregion
    }
}
