/*
 * Speaks a space-separated line protocol with a Viz Trio peer over the TCP base class. Incoming
 * bytes are decoded with GetEncoding and fed to a line parser that splits on newline. Each line is
 * dispatched by its prefix to a standard page request, an on-air request or a live insert read
 * reply. Page requests are raised to the host through OnHandleRequest, and the host's response is
 * written back as tvg_set_tab lines. Live inserts take two steps: Read stores the message under
 * the page id and asks the peer to read, and the peer's reply triggers sending the stored tab
 * values.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Parsers;
using SportsDataInterface.Domain.Projects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SportsDataInterface.Domain.CgServices
{
    public class VizTrioSocketCgService : TcpCgService
    {
        /// <summary>
        /// Marks requests that came from on_air_get, so ProcessResponse knows to strip the !syntax
        /// suffix from their tab names.
        /// </summary>
        private class VizOnAirRequest : CgRequest
        {
            public VizOnAirRequest(string pageNumber, IEnumerable<string> tabs, string originalRequest) : base(pageNumber, tabs, originalRequest)
            {
            }
        }

        private readonly LineParser _lineParser;
        /// <summary>
        /// Messages waiting for a live insert read reply, keyed by page id. A later Read for the
        /// same id replaces the earlier entry. Read and HandleLiveInsertRead both lock on this
        /// dictionary.
        /// </summary>
        private readonly Dictionary<string, CgMessage> _liveInsertResults = new Dictionary<string, CgMessage>();

        public VizTrioSocketCgService()
        {
            _lineParser = new LineParser("\n");
            _lineParser.LineParsed += LineParser_LineParsed;
        }

        public override string Name => "Viz Trio Socket";

        public void Read(Page liveInsert, CgMessage message)
        {
            lock (_liveInsertResults)
            {
                // The message is stored before the request is sent, so a reply that arrives at
                // once still finds it.
                _liveInsertResults[liveInsert.Id] = message;
            }

            // For example, page id 7 and message page 1020 send tvg_live_insert_read 7 1020.
            SendLine($"tvg_live_insert_read {liveInsert.Id} {message.Page}");
        }

        public override void ProcessResponse(CgResponse response)
        {
            base.ProcessResponse(response);

            bool onAir = response.Request is VizOnAirRequest;
            var tabValues = new Dictionary<string, string>();

            foreach (var tabValue in response.TabValues)
            {
                string name = tabValue.Name;
                // On-air tab names look like TextField_1!{page}102{0,1}; everything from the !
                // onward is dropped, leaving TextField_1.
                if (onAir && name.Contains("!"))
                {
                    name = name.Substring(0, name.IndexOf("!"));
                }

                // Writing through the dictionary means the last value wins when two tabs reduce to
                // the same name, so each name is set only once.
                tabValues[name] = tabValue.Value;
            }

            foreach (var kvp in tabValues)
            {
                SendLine($"tvg_set_tab {kvp.Key} {kvp.Value}");
            }
        }

        protected override void SendLine(string line)
        {
            LogManager.Instance.LogMessage("cg", "Viz Trio (To)", line);

            // Each line is terminated with CRLF and encoded with GetEncoding before it is handed
            // to the base socket send.
            byte[] bytes = GetEncoding().GetBytes(line + "\r\n");
            base.Send(bytes);
        }

        protected override void OnSocketDataArrived(byte[] data, int length)
        {
            base.OnSocketDataArrived(data, length);

            // Only the first length bytes of the buffer are decoded.
            string dataString = GetEncoding().GetString(data, 0, length);
            _lineParser.Feed(dataString);
        }

        #region Event Handlers

        private void LineParser_LineParsed(object sender, LineParsedEventArgs e)
        {
            string line = e.Line;

            LogManager.Instance.LogMessage("cg", "Viz Trio (From)", line);

            if (line.StartsWith("tvg_viz_read"))
            {
                HandleStandardPageRequest(line);
            }
            else if (line.StartsWith("on_air_get"))
            {
                HandleOnAirPageRequest(line);
            }
            else if (line.StartsWith("tvg_live_insert_read"))
            {
                HandleLiveInsertRead(line);
            }
        }

        private void HandleLiveInsertRead(string line)
        {
            // Splitting on single spaces leaves empty tokens wherever spaces repeat. Trimming and
            // then removing the empties makes the positions count only real tokens.
            var parts = line.Split(' ');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = parts[i].Trim();
            }

            var lineParts = parts.ToList();
            lineParts.RemoveAll(x => String.IsNullOrEmpty(x));

            // At least three tokens are needed. For tvg_live_insert_read 7 1020 the id is 7, and
            // the tabs sent come from the message stored for that id. A reply for an id with
            // nothing stored sends nothing.
            if (lineParts.Count > 2)
            {
                string id = lineParts[1];
                string pageNumber = lineParts[2];

                lock (_liveInsertResults)
                {
                    if (_liveInsertResults.TryGetValue(id, out CgMessage message))
                    {
                        foreach (var tabValue in message.TabValues)
                        {
                            SendLine($"tvg_set_tab {tabValue.Name} {tabValue.Value}");
                        }
                    }
                }
            }
        }

        private void HandleOnAirPageRequest(string line)
        {
            // message_number=61 
            // query=[
            //     ['TextField_1','{page}102{0,1}'],
            //     ['MatrixCell_1','{page}102{0,0}']
            // ]

            string queryRegex = @"query=\[(?'query'.*)\]";
            string pageRegex = @"message_number=(?'page'\d+)";
            // The page pattern turns message_number=61 into page 61. The query group is greedy and
            // runs to the last ] in the line. Each ['tab','syntax'] pair inside the query becomes
            // tab!syntax, so ['TextField_1','{page}102{0,1}'] becomes TextField_1!{page}102{0,1}.
            string tabRegex = @"(\[\s*\'(?'tab'[^']*)\'\s*\,\s*'(?'syntax'[^']*)\'\s*\])";

            Match queryMatch = Regex.Match(line, queryRegex);
            Match pageMatch = Regex.Match(line, pageRegex);

            // Both the query and the message number are required; otherwise the line raises no
            // request.
            if (queryMatch.Success && pageMatch.Success)
            {
                string query = queryMatch.Groups["query"].Value;
                string page = pageMatch.Groups["page"].Value;

                // "scan" the query to get all its tabs
                List<string> tabPairs = new List<string>();

                MatchCollection tabDataMatches = Regex.Matches(query, tabRegex);
                foreach (Match tabDataMatch in tabDataMatches)
                {
                    if (tabDataMatch.Success)
                    {
                        string tab = tabDataMatch.Groups["tab"].Value;
                        string syntax = tabDataMatch.Groups["syntax"].Value;

                        tabPairs.Add(tab + "!" + syntax);
                    }
                }

                // pass the request on to the service host
                OnHandleRequest(new VizOnAirRequest(page, tabPairs, line));
            }

        }

        private void HandleStandardPageRequest(string line)
        {
            var parts = line.Split(' ');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = parts[i].Trim();
            }

            var lineParts = parts.ToList();
            lineParts.RemoveAll(x => String.IsNullOrEmpty(x));

            // Needs the prefix, an operation, a page number and at least one tab. For example,
            // tvg_viz_read get 102 Tab1 Tab2 gives page 102 with tabs Tab1 and Tab2.
            if (lineParts.Count > 3)
            {
                string operation = lineParts[1];
                string pageNumber = lineParts[2];
                string[] pageTabs = lineParts.Skip(3).ToArray();

                OnHandleRequest(new CgRequest(pageNumber, pageTabs, line));
            }
        }
        #endregion
    }
}
