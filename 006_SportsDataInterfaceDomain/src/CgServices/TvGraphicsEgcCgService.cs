/*
 * Drives a graphics engine over a line-based text connection whose host and port come from the
 * global settings manager. Start, Stop and Update open, close or reopen that connection. The open,
 * close and error events report status, and each one empties the record of graphics known to be on
 * air. Each received line is matched first as a project reply, then as a message reply. A
 * successful Show or Hide reply adds or removes that graphic id and raises GraphicStateUpdated.
 * Outgoing requests wrap a CG message's page, template and tab values in a command object,
 * serialize it to JSON, embed that string in an outer JSON message and send the result as one
 * line.
 */
using Newtonsoft.Json;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Parsers;
using SportsDataInterface.Domain.Sockets;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace SportsDataInterface.Domain.CgServices
{
    public class TvGraphicsEgcCgService : BaseCgService
    {
        /// <summary>
        /// Ids of graphics the engine has confirmed as shown. ProcessMsgResponse keeps the ids
        /// unique, and the list is emptied whenever the connection opens, closes or reports an
        /// error.
        /// </summary>
        private readonly List<string> _activeGraphics = new List<string>();
        private readonly TextConnection _connection;
        private readonly GlobalSettingsManager _globalSettingsManager;

        /// <summary>
        /// Settings are resolved through the dependency manager, so the configuration container
        /// must be registered before this runs. The connection handlers are wired once here and
        /// stay attached across every reopen.
        /// </summary>
        public TvGraphicsEgcCgService()
        {
            var configurationContainer = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            _globalSettingsManager = configurationContainer.GetSettingsManager<GlobalSettingsManager>();

            _connection = new TextConnection();
            _connection.LineReceived += _connection_LineReceived;
            _connection.Opened += _connection_Opened;
            _connection.Closed += _connection_Closed;
            _connection.Error += _connection_Error;
        }

        public override string Name => "TV Graphics EGC";

        /// <summary>
        /// Returns the same global settings manager that supplies the connection host and port.
        /// </summary>
        public override ISettingsManager SettingsManager => _globalSettingsManager;

        public event EventHandler GraphicStateUpdated;

        /// <summary>
        /// Returns the list itself rather than a copy, so callers see later additions, removals and
        /// clears.
        /// </summary>
        public IEnumerable<string> ActiveGraphics => _activeGraphics;

        public override void Start()
        {
            base.Start();

            StartConnection();
        }

        private void StartConnection()
        {
            // Reports inactive before opening; only the Opened handler marks the service active
            // again.
            OnStatusChanged(false);

            try
            {
                LogManager.Instance.LogMessage("cg", Name, "Starting connection ...");

                // A failure to open is logged rather than thrown, so Start and Update still return
                // normally.
                _connection.Open(_globalSettingsManager.TvGraphicsEgcHost, _globalSettingsManager.TvGraphicsEgcPort);
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError("cg", Name, "Unable to start connection: " + ex.Message);
            }
        }

        public override void Stop()
        {
            base.Stop();

            StopConnection();
        }

        private void StopConnection()
        {
            _connection.Close();
        }

        public override void Update()
        {
            base.Update();

            // Closing before reopening lets a changed host or port take effect on Update.
            StopConnection();
            StartConnection();
        }

        private void _connection_Error(object sender, SocketErrorEventArgs e)
        {
            LogManager.Instance.LogError("cg", Name, $"Error (code: {e.ErrorCode}): {e.Message}");
            OnStatusChanged(false);

            _activeGraphics.Clear();
        }

        private void _connection_Closed(object sender, EventArgs e)
        {
            LogManager.Instance.LogMessage("cg", Name, "Disconnected");
            OnStatusChanged(false);

            _activeGraphics.Clear();
        }

        private void _connection_Opened(object sender, EventArgs e)
        {
            LogManager.Instance.LogMessage("cg", Name, "Connected");
            OnStatusChanged(isActive: true);

            _activeGraphics.Clear();
        }

        private void _connection_LineReceived(object sender, TextConnectionLineEventArgs e)
        {
            ProcessLine(e.Line);
        }

        private void ProcessLine(string line)
        {
            // Project replies are tried first; a line that matches neither pattern is ignored.
            if (ProjectResponse.TryParse(line, out ProjectResponse projectResponse))
            {
                ProcessProjectResponse(projectResponse);
            }
            else if (MsgResponse.TryParse(line, out MsgResponse msgResponse))
            {
                ProcessMsgResponse(msgResponse);
            }
        }

        private void ProcessMsgResponse(MsgResponse msgResponse)
        {
            // A fail result leaves the list untouched and raises no event.
            if (msgResponse.Result == "success")
            {
                string id = msgResponse.Id;
                switch (msgResponse.Response)
                {
                    case "Show":
                        // The Contains check keeps an id from being listed twice when Show is
                        // confirmed more than once.
                        if (!_activeGraphics.Contains(id))
                        {
                            _activeGraphics.Add(id);
                        }

                        break;

                    case "Hide":
                        if (_activeGraphics.Contains(id))
                        {
                            _activeGraphics.Remove(id);
                        }

                        break;
                }

                // Raised for every successful reply, including responses other than Show or Hide
                // that leave the list unchanged.
                GraphicStateUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ProcessProjectResponse(ProjectResponse projectResponse)
        {
        }

        #region Requests

        public void ShowGraphic(CgMessage message)
        {
            SendCommand("Show", message);
        }

        public void HideGraphic(CgMessage message)
        {
            SendCommand("Hide", message);
        }

        public void UpdateGraphic(CgMessage message)
        {
            SendCommand("Update", message);
        }

        public void PreviewGraphic(CgMessage message)
        {
            SendCommand("Preview", message);
        }

        /// <summary>
        /// Builds a two-layer message. The command is serialized to JSON and stored as a string in
        /// the outer Data, then the outer object is serialized again, so the inner JSON arrives
        /// escaped. For example, page "L3" with template "T" and tab Score=2 gives inner keys
        /// SRDI.Template and SRDI.Score, outer ID "L3" and Name "GfxCommand".
        /// </summary>
        private void SendCommand(string command, CgMessage message)
        {
            var egcCommand = new EgcMessageCommand
            {
                GfxName = message.Page,
                Command = command,
            };

            egcCommand.Data.Add("SRDI.Template", message.Template);
            foreach (var tabValue in message.TabValues)
            {
                // Dictionary.Add throws ArgumentException when two tab values share a name, or
                // when a tab is named Template, because both produce the same key.
                egcCommand.Data.Add($"SRDI.{tabValue.Name}", tabValue.Value);
            }

            var egcMsg = new EgcMessage
            {
                ID = message.Page,
                Name = "GfxCommand",
                Data = JsonConvert.SerializeObject(egcCommand)
            };

            string egcMsgJson = JsonConvert.SerializeObject(egcMsg);

            _connection.SendLine(egcMsgJson);
        }
        #endregion

        #region Response Classes

        /// <summary>
        /// Base for parsed replies; it keeps the full received line in RawData.
        /// </summary>
        public class Response
        {
            protected Response(string rawData)
            {
                RawData = rawData;
            }

            public string RawData { get; }
        }

        public class ProjectResponse : Response
        {
            public static bool TryParse(string line, out ProjectResponse projectResponse)
            {
                projectResponse = null;

                // The match may start anywhere in the line. The greedy group runs to the last
                // quote, so for project path="a" x="b" the path becomes a" x="b.
                var match = Regex.Match(line, @"project path=\""(?'path'.*)\""");
                if (match.Success)
                {
                    projectResponse = new ProjectResponse(match.Groups["path"].Value, line);
                    return true;
                }

                return false;
            }

            private ProjectResponse(string path, string rawData) : base(rawData)
            {
                Path = path;
            }

            public string Path { get; }
        }

        public class MsgResponse : Response
        {
            public static bool TryParse(string line, out MsgResponse msgResponse)
            {
                msgResponse = null;

                // The result must be exactly success or fail, or the line is not treated as a
                // message reply. For example, msg id="L3" response="Show" result="success" yields
                // Id L3, Response Show and Result success.
                var match = Regex.Match(line, @"msg id=\""(?'id'.*)\"" response=\""(?'response'.*)\"" result=\""(?'result'success|fail)\""");
                if (match.Success)
                {
                    string id = match.Groups["id"].Value;
                    string response = match.Groups["response"].Value;
                    string result = match.Groups["result"].Value;
                    msgResponse = new MsgResponse(id, response, result, line);
                    return true;
                }

                return false;
            }

            private MsgResponse(string id, string response, string result, string rawData)
                : base(rawData)
            {
                Id = id;
                Response = response;
                Result = result;
            }

            public string Id { get; }

            public string Response { get; }

            public string Result { get; }
        }

        #endregion

        #region EGC Data Objects
        /// <summary>
        /// Inner command payload. Data starts empty and SendCommand fills it with SRDI-prefixed
        /// keys.
        /// </summary>
        public class EgcMessageCommand
        {
            public string GfxName { get; set; }

            public string Command { get; set; }

            public Dictionary<string, string> Data { get; } = new Dictionary<string, string>();
        }

        /// <summary>
        /// Outer envelope written to the connection; Data holds the inner command already
        /// serialized as a JSON string.
        /// </summary>
        public class EgcMessage
        {
            public string ID { get; set; }

            public string Name { get; set; }

            public string Data { get; set; }
        }
        #endregion
    }
}
