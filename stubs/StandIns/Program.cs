// Stand-in servers for the outside services and engines the program talks to (see each file's top):
//   web  --port P --data DIR [--certs DIR]       the HTTPS API hosts, as an HTTP proxy (WebStandIn.cs)
//   ngss --port P --file F [--apikey KEY]        the NGSS live websocket (NgssStandIn.cs)
//   cg   [--listen P] [--connect HOST:P] [--send LINE]... [--encoding NAME] [--seconds S]
//                                                a CG engine peer (CgPeer.cs)
// All listen on 127.0.0.1 only. The first line printed is "<command> listening on 127.0.0.1:<port>" (P 0 picks a
// free port). They run until Ctrl-C (cg also until --seconds pass, or, with --connect only, the engine side closes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace StandIns
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                return Usage();
            }
            var options = new List<KeyValuePair<string, string>>();
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                options.Add(new KeyValuePair<string, string>(args[i].TrimStart('-'), args[i + 1]));
            }
            string Option(string name) => options.LastOrDefault(x => x.Key == name).Value;

            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            Action<string> print = line => { lock (done) { Console.WriteLine(line); } };
            IDisposable server;
            switch (args[0])
            {
                case "web":
                    if (Option("port") == null || Option("data") == null) return Usage();
                    var web = WebStandIn.Start(int.Parse(Option("port")), Option("data"), Option("certs"));
                    print($"web listening on 127.0.0.1:{web.Port} (proxy; data {web.DataDirectory})");
                    web.Logged += print;
                    server = web;
                    break;

                case "ngss":
                    if (Option("port") == null || Option("file") == null) return Usage();
                    var ngss = NgssStandIn.Start(int.Parse(Option("port")), Option("file"), Option("apikey"));
                    print($"ngss listening on 127.0.0.1:{ngss.Port} ({ngss.Uri})");
                    ngss.Logged += print;
                    server = ngss;
                    break;

                case "cg":
                    string[] sends = options.Where(x => x.Key == "send").Select(x => x.Value).ToArray();
                    Encoding encoding = Option("encoding") == null ? null : Encoding.GetEncoding(Option("encoding"));
                    CgPeer listener = null, connection = null;
                    if (Option("listen") != null)
                    {
                        listener = CgPeer.Listen(int.Parse(Option("listen")), encoding, Option("connect") == null ? sends : null);
                        print($"cg listening on 127.0.0.1:{listener.Port}");
                        listener.LineReceived += print;
                        listener.Logged += line => Console.Error.WriteLine(line);
                    }
                    if (Option("connect") != null)
                    {
                        string[] hostPort = Option("connect").Split(':');
                        try
                        {
                            connection = CgPeer.Connect(hostPort[0], int.Parse(hostPort[1]), encoding);
                        }
                        catch (System.Net.Sockets.SocketException e)
                        {
                            Console.Error.WriteLine($"cg: cannot connect to {Option("connect")}: {e.Message}");
                            listener?.Dispose();
                            return 1;
                        }
                        connection.LineReceived += print;
                        connection.Logged += line => Console.Error.WriteLine(line);
                        if (listener == null)
                        {
                            connection.Closed += done.Set;
                        }
                        // Sent only once the printer (and the close) is subscribed, so an answer that comes at once is printed.
                        foreach (string line in sends)
                        {
                            connection.Send(line);
                        }
                    }
                    if (listener == null && connection == null) return Usage();
                    if (Option("seconds") != null)
                    {
                        new Timer(s => done.Set(), null, TimeSpan.FromSeconds(double.Parse(Option("seconds"), System.Globalization.CultureInfo.InvariantCulture)), Timeout.InfiniteTimeSpan);
                    }
                    done.Wait();
                    connection?.Dispose();
                    listener?.Dispose();
                    return 0;

                default:
                    return Usage();
            }
            done.Wait();
            server.Dispose();
            return 0;
        }

        private static int Usage()
        {
            Console.Error.WriteLine("usage: StandIns web --port P --data DIR [--certs DIR]");
            Console.Error.WriteLine("       StandIns ngss --port P --file F [--apikey KEY]");
            Console.Error.WriteLine("       StandIns cg [--listen P] [--connect HOST:P] [--send LINE]... [--encoding NAME] [--seconds S]");
            return 2;
        }
    }
}
