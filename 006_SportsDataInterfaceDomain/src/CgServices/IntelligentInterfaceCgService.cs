/*
 * Speaks a backslash-delimited line protocol over the TCP connection of TcpCgService. Received
 * bytes are decoded with the configured encoding and fed to a LineParser split on "\n". Parsed
 * lines starting with "X\" become CgRequests carrying a page number and tab values. The manager's
 * answer is sent back as one "R\1\" line with one field per request tab. Read, WriteTemplate,
 * Transfer, Swap and Clear build fields that SendCommand escapes and joins, ending each command
 * with a double backslash.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Parsers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SportsDataInterface.Domain.CgServices
{
    public class IntelligentInterfaceCgService : TcpCgService
    {
        private LineParser _lineParser;
        /// <summary>
        /// Sent as the fifth field of every V command built by Read.
        /// </summary>
        private int _frameBufferIndex = 1;
        private bool _autoTransfer = false;

        public IntelligentInterfaceCgService()
        {
            _lineParser = new LineParser("\n");
            _lineParser.LineParsed += LineParser_LineParsed;
        }

        public override string Name => "Intelligent Interface";

        public int FrameBufferIndex { get { return _frameBufferIndex; } set { _frameBufferIndex = value; } }
        public bool AutoTransfer { get { return _autoTransfer; } set { _autoTransfer = value; } }

        public override void ProcessResponse(CgResponse response)
        {
            base.ProcessResponse(response);

            CgRequest request = response.Request;
            // The reply has one field per request tab, so the request's tabs set the field count,
            // not the number of values found.
            List<CgTab> tabs = request.Tabs.ToList();
            List<CgTabValue> tabValues = response.TabValues.ToList();

            // With tabs A and B answered by x and y, the result is "R\1\x\y\" plus "\" plus "00",
            // giving "R\1\x\y\\00".
            string str = $@"R\1\";
            for (int i = 0; i < tabs.Count; i++)
            {
                string tabValue = GetTabValue(i, tabs, tabValues);
                str = $@"{str}{tabValue}\";
            }

            str += @"\";
            // With Lyric automation compatibility on, the "00" trailer is left off.
            if (!(SettingsManager as GlobalSettingsManager).CgEnableLyricAutomationCompat)
            {
                str += "00";
            }

            SendLine(str);
        }

        public void Read(CgMessage message)
        {
            // A template read needs a template that is non-empty and different from the page. Page
            // "100" with template "T5" first sends W\100\T5\values..., then V\5\3\1\1\100\0\\
            // without values. Otherwise the command is 13 and the values go inline.
            bool templateRead = !string.IsNullOrEmpty(message.Template) && message.Page != message.Template;
            string cgCmd = templateRead ? "3" : "13";

            if (templateRead)
            {
                WriteTemplate(message);
            }

            List<string> parts = new List<string>() { "V", "5", cgCmd, "1" };
            parts.Add($"{FrameBufferIndex}");
            parts.Add(message.Page);
            parts.Add(AutoTransfer ? "1" : "0");

            if (!templateRead)
            {
                foreach (CgTabValue tabValue in message.TabValues)
                {
                    parts.Add(tabValue.Value);
                }
            }

            SendCommand(parts);
        }

        public void Transfer()
        {
            List<string> parts = new List<string>() { "Y", "Õù" };
            SendCommand(parts);
        }

        public void Swap()
        {
            List<string> parts = new List<string>() { "Y", "ù" };
            SendCommand(parts);
        }

        public void Clear()
        {
            List<string> parts = new List<string>() { "Y", "þ" };
            SendCommand(parts);
        }

        public void WriteTemplate(CgMessage message)
        {
            List<string> parts = new List<string>() { "W", message.Page, message.Template };
            foreach (CgTabValue tabValue in message.TabValues)
            {
                parts.Add(tabValue.Value);
            }
            SendCommand(parts);
        }

        #region Protected methods

        protected override void OnSocketDataArrived(byte[] data, int length)
        {
            base.OnSocketDataArrived(data, length);

            // Only the first length bytes are decoded, using the same encoding SendLine uses.
            string line = GetEncoding().GetString(data, 0, length);
            _lineParser.Feed(line);
        }

        protected override void SendLine(string line)
        {
            LogManager.Instance.LogMessage("cg", "Intelligent Interface (To)", line);
            // Environment.NewLine is appended here, while incoming lines are split only on "\n".
            byte[] data = GetEncoding().GetBytes(line + Environment.NewLine);
            base.Send(data);
        }

        #endregion

        #region Private methods

        private void LineParser_LineParsed(object sender, LineParsedEventArgs e)
        {
            string line = e.Line;
            LogManager.Instance.LogMessage("cg", "Intelligent Interface (From)", line);
            if (line.StartsWith(@"X\"))
            {
                if (line.Contains(@"\\"))
                {
                    // Everything from the first double backslash on is dropped, and trailing
                    // single backslashes are trimmed. @"X\1\100\200\a\b\\" becomes
                    // X,1,100,200,a,b: page "200" and values a and b.
                    line = line.Substring(0, line.IndexOf(@"\\"));
                }
                line = line.TrimEnd(new char[] { '\\' });
                string[] parts = line.Split(new char[] { '\\' });
                for (int i = 0; i < parts.Length; i++)
                {
                    parts[i] = parts[i].Trim();
                }
                List<string> partsList = parts.ToList();
                // At least one value field is needed; an X line with only four fields raises no
                // request.
                if (partsList.Count > 4)
                {
                    string primaryPageNumber = partsList[3];
                    if ((SettingsManager as GlobalSettingsManager).CgReadPrimePageNumber)
                    {
                        var pageNumber = partsList[2];
                        // With CgReadPrimePageNumber set, the third field replaces the fourth
                        // unless it contains "*". In the example above, the page becomes "100".
                        if (!pageNumber.Contains("*"))
                        {
                            primaryPageNumber = pageNumber;
                        }
                    }
                    var tabValues = partsList.Skip(4).ToArray();
                    OnHandleRequest(new CgRequest(primaryPageNumber, tabValues, line));
                }
            }
        }

        private void SendCommand(IEnumerable<string> parts)
        {
            var temp = parts.ToList();
            for (int i = 0; i < temp.Count; i++)
            {
                if (string.IsNullOrEmpty(temp[i]))
                {
                    temp[i] = " "; // for some reason, an empty string when serialized would NOT properly cause an extra delimiter
                }
                // A backslash inside a field would split it, so it is sent as "/". {"Y", ""} goes
                // out as "Y\ \\".
                temp[i] = temp[i].Replace(@"\", "/");
            }
            SendLine(string.Join(@"\", temp) + @"\\");
        }

        private string GetTabValue(int i, List<CgTab> tabs, List<CgTabValue> tabValues)
        {
            string tabValue = FormattingManager.Instance.NullValuePlaceholder;

            // In index mode the i-th response value fills the i-th tab, so the order of values
            // matters. Append moves replaced names to the end, which changes that order.
            if ((SettingsManager as GlobalSettingsManager).CgPrioritizeTabIndex)
            {
                // names = index used
                if (i < tabValues.Count)
                {
                    tabValue = tabValues[i].Value;
                }
            }
            else
            {
                // names = a name is used, need to match names

                char[] numbers = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
                string tabName = tabs[i].Name;
                // An exact name match is tried first.
                CgTabValue match = tabValues.Find(x => x.Name == tabName);

                // "primary name" not found, check if tab is primary name + suffix (ex: '1A')
                if (match == null)
                {
                    string primaryNameText = string.Empty;
                    // Only the leading digits count: tab "1A" gives "1", while "A1" gives an empty
                    // string and no fallback.
                    foreach (char c in tabName)
                    {
                        if (Array.IndexOf(numbers, c) >= 0)
                        {
                            primaryNameText += c;
                        }
                        else
                        {
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(primaryNameText))
                    {
                        int primaryName = Convert.ToInt32(primaryNameText);
                        foreach (CgTabValue cgTabValue in tabValues)
                        {
                            // Names are compared as integers, so the tab value named "01" matches
                            // tab "1A". Non-numeric names are skipped, and the first match wins.
                            if (int.TryParse(cgTabValue.Name, out int iCgName))
                            {
                                if (iCgName == primaryName)
                                {
                                    tabValue = cgTabValue.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    tabValue = match.Value;
                }
            }

            if (string.IsNullOrEmpty(tabValue))
            {
                tabValue = " "; // for some reason, an empty string when serialized would NOT properly cause an extra delimiter
            }
            // Missing and empty values come out as a space, and backslashes are turned into "/"
            // the same way SendCommand does.
            return tabValue.Replace(@"\", "/");
        }

        #endregion
    }
}
