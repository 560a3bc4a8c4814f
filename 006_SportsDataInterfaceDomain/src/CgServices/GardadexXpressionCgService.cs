/*
 * Drives an XPression-style graphics host over two GardadexTalk text connections, with host and
 * ports read from global settings each time they are opened. Incoming SRDI READ lines become
 * CgRequests through OnHandleRequest. The manager answers them through ProcessResponse, which
 * writes each value back under the request's template. Read pushes a message directly, focusing
 * the page before sending its values. Start, Stop and Update open, close or reopen both
 * connections, and every open or close recomputes the service status.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Sockets;
using System;
using System.Linq;
using System.Text;

namespace SportsDataInterface.Domain.CgServices
{
    /// <summary>
    /// Uses two GardadexTalk connections. One sends TEMPLATEDATA commands to the remote host and port,
    /// and a listener on the local port receives SRDI READ requests. The service reports active
    /// only while both are open.
    /// </summary>
    public class GardadexXpressionCgService : BaseCgService
    {
        private TextConnection _gardadexTalkSend;
        private TextConnection _gardadexTalkRecv;
        private GlobalSettingsManager _globalSettingsManager;

        /// <summary>
        /// The manager compares this name with the saved service name when it starts, so changing
        /// it loses a stored selection.
        /// </summary>
        public override string Name => "Gardadex XPression";

        public GardadexXpressionCgService()
        {
            var configurationContainer = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            _globalSettingsManager = configurationContainer.GetSettingsManager<GlobalSettingsManager>();

            _gardadexTalkSend = new TextConnection();
            // Both connections share one status handler, so any open or close on either recomputes
            // the combined status.
            _gardadexTalkSend.Opened += _gardadexTalk_StatusChanged;
            _gardadexTalkSend.Closed += _gardadexTalk_StatusChanged;
            _gardadexTalkSend.Error += _gardadexTalkSend_Error;

            _gardadexTalkRecv = new TextConnection();
            _gardadexTalkRecv.LineReceived += _gardadexTalkRecv_LineReceived;
            _gardadexTalkRecv.Opened += _gardadexTalk_StatusChanged;
            _gardadexTalkRecv.Closed += _gardadexTalk_StatusChanged;
            _gardadexTalkRecv.Error += _gardadexTalkRecv_Error;
        }

        public override ISettingsManager SettingsManager { get { return _globalSettingsManager; } }

        public void Read(CgMessage message)
        {
            // The FOCUS line goes first, then one line per value that repeats the page. For page
            // 100 and tab "1" with value "Ab", that line is "TEMPLATEDATA 100:1:Ab".
            SendLine($"FOCUS {message.Page}");
            foreach (CgTabValue tabValue in message.TabValues)
            {
                SendLine($"TEMPLATEDATA {message.Page}:{ProcessText(tabValue.Name)}:{ProcessText(tabValue.Value)}");
            }
        }

        public override void Start()
        {
            base.Start();
            StartGardadexTalk();
        }

        public override void Stop()
        {
            base.Stop();
            StopGardadexTalk();
        }

        public override void Update()
        {
            base.Update();
            // Closing and reopening picks up changed host, port or conversion settings, since
            // StartGardadexTalk reads them on every open.
            StopGardadexTalk();
            StartGardadexTalk();
        }

        public override void ProcessResponse(CgResponse response)
        {
            base.ProcessResponse(response);
            foreach (CgTabValue tabValue in response.TabValues)
            {
                // Values are addressed by the request's template, not its page; for a READ without
                // a template name, the two are the same.
                SendLine($"TEMPLATEDATA {response.Request.Template}:{ProcessText(tabValue.Name)}:{ProcessText(tabValue.Value)}");
            }
        }

        #region Private methods

        private void SendLine(string line)
        {
            LogManager.Instance.LogMessage("cg", $"{Name} (To)", line);
            _gardadexTalkSend.SendLine(line);
        }

        private void StopGardadexTalk()
        {
            _gardadexTalkSend.Close();
            _gardadexTalkRecv.Close();
        }

        private void StartGardadexTalk()
        {
            // Reports the status before any open is attempted; the Opened handlers report again if
            // they fire.
            UpdateStatus();

            // Each open has its own try, so a failed send connection does not keep the receive
            // listener from opening.
            try
            {
                LogManager.Instance.LogMessage("cg", Name, $"Starting GardadexTalk send connection ...");
                _gardadexTalkSend.Open(_globalSettingsManager.GardadexTalkRemoteHost, _globalSettingsManager.GardadexTalkRemotePort);
            }
            catch (Exception e)
            {
                LogManager.Instance.LogError("cg", Name, $"Unable to start GardadexTalk send connection: {e.Message}");
            }

            try
            {
                LogManager.Instance.LogMessage("cg", Name, $"Starting GardadexTalk receive connection ...");
                _gardadexTalkRecv.Open(_globalSettingsManager.GardadexTalkLocalPort);
            }
            catch (Exception e)
            {
                LogManager.Instance.LogError("cg", Name, $"Unable to start GardadexTalk receive connection: {e.Message}");
            }
        }

        private void _gardadexTalkRecv_LineReceived(object sender, TextConnectionLineEventArgs e)
        {
            string line = e.Line.Trim();
            // Keep-alive "noop" lines are dropped before logging.
            if (line == "noop")
            {
                return;
            }
            LogManager.Instance.LogMessage("cg", $"{Name} (From)", line);
            // Any other line is logged and ignored.
            if (line.StartsWith("SRDI READ"))
            {
                HandleStandardPageRequest(line);
            }
        }

        private void _gardadexTalk_StatusChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            LogManager.Instance.LogMessage("cg", Name, $"GardadexTalk: Send ready: {_gardadexTalkSend.IsOpen}, Receive ready: {_gardadexTalkRecv.IsOpen}");
            OnStatusChanged(_gardadexTalkSend.IsOpen && _gardadexTalkRecv.IsOpen);
        }

        private void _gardadexTalkRecv_Error(object sender, SocketErrorEventArgs e)
        {
            LogManager.Instance.LogError("cg", Name, $"GardadexTalk: Receive error (code: {e.ErrorCode}): {e.Message}");
        }

        private void _gardadexTalkSend_Error(object sender, SocketErrorEventArgs e)
        {
            LogManager.Instance.LogError("cg", Name, $"GardadexTalk: Send error (code: {e.ErrorCode}): {e.Message}");
        }

        private void HandleStandardPageRequest(string line)
        {
            // Splitting on single spaces leaves empty entries for repeated spaces, which are
            // removed below. "SRDI READ 100 T1" gives page "100" and template "T1".
            string[] parts = line.Split(new char[] { ' ' });
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = parts[i].Trim();
            }
            var partsList = parts.ToList();
            partsList.RemoveAll(x => string.IsNullOrEmpty(x));
            if (partsList.Count == 3)
            {
                // The command does not contain a template name and the interface therefore assumes
                // that the template has the same name as the page.
                partsList.Add(partsList[2]);
            }
            // Lines with fewer than three words, such as "SRDI READ", raise no request. Words
            // after the fourth are ignored.
            if (partsList.Count > 3)
            {
                string templateName = partsList[3];
                string pageNumber = partsList[2];
                string[] tabValues = new string[] { }; // < not used for GARDADEX anymore
                // The raw line travels with the request alongside the parsed page and template.
                OnHandleRequest(new CgRequest(pageNumber, templateName, tabValues, line));
            }
        }

        /// <summary>
        /// When GardadexTalkConvertUtf8 is set, each UTF-8 byte becomes one char in the range 0–255, so
        /// é is sent as two chars. Empty text is returned unchanged.
        /// </summary>
        private string ProcessText(string text)
        {
            if (_globalSettingsManager.GardadexTalkConvertUtf8)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                if (bytes.Length > 0)
                {
                    // For example, é is UTF-8 bytes 0xC3 0xA9, which become the chars U+00C3 and
                    // U+00A9.
                    text = new string(bytes.Select(x => Convert.ToChar(x)).ToArray());
                }
            }
            return text;
        }

        #endregion
    }
}
