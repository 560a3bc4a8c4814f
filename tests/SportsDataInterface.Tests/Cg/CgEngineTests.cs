/*
 * Drives each CG service end to end over TCP. Each test points CgWiring's settings at a CgPeer
 * socket, sets them before Select, then plays the engine's side: it sends request lines and reads
 * back the lines the service writes. The Score table is the expected answer for page 101 in every
 * protocol, rendered in that protocol's format. A request for 999 is sent first, and the next
 * lines read must already answer 101. LiveInsert fills the Lower page's user elements and runs
 * them through PageServiceManager, producing the message the live-insert paths send.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Tests.Mlb;
using SportsDataInterface.Tests.OnAir;
using StandIns;
using Xunit;

namespace SportsDataInterface.Tests.Cg
{
    /// <summary>
    /// Each engine asks for page 101 of the test project (after 999, which no page matches, so it
    /// gets no answer) or gets the operator's live insert, with the `cg` stand-in peer as the engine.
    /// </summary>
    [Collection("Cg")]
    public class CgEngineTests
    {
        /// <summary>
        /// Bounds every read and connection wait, so a silent service fails the test instead of
        /// hanging it.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Page "Score" (default page service) for 101: text, user script, tags, expression, script,
        /// array, and a linked report run by the MLB report service. Page "Game" (MLB page service,
        /// the selected game) answers 300, and its linked page "Home" 301 in the game 300 chose.
        /// </summary>
        private static readonly (string Tab, string Value)[] Score =
        {
            ("1", "Home"), ("2", "101!"), ("3", "Score 101"), ("4", "202"), ("5", "SCORE"), ("P1", "P1=1"), ("P2", "P2=2"), ("6", "37")
        };

        private readonly CgWiring _cg;

        public CgEngineTests(CgWiring cg) => _cg = cg;

        /// <summary>
        /// Reads count lines in order, each waited for up to Timeout.
        /// </summary>
        private static string[] Read(CgPeer peer, int count) => Enumerable.Range(0, count).Select(_ => peer.ReadLine(Timeout)).ToArray();

        /// <summary>
        /// The operator types in the note and clears the option; then what the live insert views
        /// send: the insert processed again, as a message.
        /// </summary>
        private async Task<CgMessage> LiveInsert(Page page)
        {
            ((EditableNoteState)page.UserElements[0].State).Text = "Hi there";
            ((OptionState)page.UserElements[1].State).IsEnabled = false;
            // The processor's result is read only after ProcessLiveInsert has finished.
            await PageServiceManager.Instance.ProcessLiveInsert(page);
            var result = PageServiceManager.Instance.GetLiveInsertProcessorResult(page);
            // Each key/value pair of the result becomes one tab value. For Lower this gives page
            // 500, template Lower, and tabs 1 = Hi there and 2 = No.
            return new CgMessage(result.Page, result.Template, result.Select(x => new CgTabValue(x.Key, x.Value)));
        }

        /// <summary>
        /// Polls every 20 ms for at most 500 tries, about ten seconds, then asserts once more so a
        /// condition that is still false fails the test.
        /// </summary>
        private static async Task WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
                await Task.Delay(20);
            Assert.True(condition());
        }

        [Fact]
        public async Task VizTrio_PageReadAndLiveInsertRead()
        {
            // The test listens as Viz Trio, and the service connects to it as a client.
            using var trio = CgPeer.Listen(0);
            _cg.Settings.CgTcpConnectionType = TcpConnectionType.Client;
            _cg.Settings.CgTcpConnectionPort = trio.Port;
            _cg.Settings.CgEncoding = CgEncoding.Windows1252;
            var viz = _cg.Select<VizTrioSocketCgService>();
            Assert.True(trio.WaitForConnection(Timeout));

            // Sent before 101; since the first lines read are 101's, the 999 request must produce
            // no output.
            trio.Send("tvg_viz_read 1 999 1");
            trio.Send("tvg_viz_read 1 101 1 2");
            Assert.Equal(Score.Select(x => $"tvg_set_tab {x.Tab} {x.Value}"), Read(trio, Score.Length));

            var lower = _cg.Page("Lower");
            // The service first asks the engine to read the insert. The test echoes that command
            // back, and only then do the tab values arrive.
            viz.Read(lower, await LiveInsert(lower));
            Assert.Equal("tvg_live_insert_read p2 500", trio.ReadLine(Timeout));
            trio.Send("tvg_live_insert_read p2 500");
            // The cleared option is sent as No.
            Assert.Equal(new[] { "tvg_set_tab 1 Hi there", "tvg_set_tab 2 No" }, Read(trio, 2));
        }

        [Fact]
        public void VizTrio_OnAirTabsAnsweredByTheOnAirHandlerBesideThePage()
        {
            using var onAir = new OnAirWiring();
            // Its web stand-in serves the page's report table too.
            string table = Path.Combine("api.radar360.renlavan.com", "reports", "v1", "cd686a80-d5a0-11ee-b2e2-1f7f2cb8c72c.json");
            // File.Copy does not create directories, so the report's nested folder is made first.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(onAir.Web.DataDirectory, table)));
            File.Copy(Path.Combine(MlbWiring.DataDirectory, "web", table), Path.Combine(onAir.Web.DataDirectory, table));
            // App hands the plugins' handlers to the running manager after the page handler.
            foreach (var handler in PluginManager.Instance.GetFeaturesByType<IPluginCgHandler>().Select(x => x.CgHandler))
                CgServiceManager.Instance.AddCgHandler(handler);
            using var trio = CgPeer.Listen(0);
            _cg.Settings.CgTcpConnectionType = TcpConnectionType.Client;
            _cg.Settings.CgTcpConnectionPort = trio.Port;
            _cg.Select<VizTrioSocketCgService>();
            Assert.True(trio.WaitForConnection(Timeout));

            // A single on_air_get carries three tabs. Tab 1 names page 101 and is answered with
            // the whole Score table; T1 and T2 go to the plugin handlers added above.
            trio.Send("on_air_get message_number=101 query=[['1','{page}101{0,1}'],['T1','MULTI[Player1=SEA(12),Team2=DAL()]'],['T2','{{Player1}} of {{Team2}}']]");
            var onAirLines = new[] { "tvg_set_tab T1  ", "tvg_set_tab T2 J. Rodriguez of Dallas" };
            // The page's lines come first, then the handlers' T1 and T2 lines.
            Assert.Equal(Score.Select(x => $"tvg_set_tab {x.Tab} {x.Value}").Concat(onAirLines), Read(trio, Score.Length + 2));
        }

        [Fact]
        public async Task IntelligentInterface_PageReadAndLiveInsertTransfer()
        {
            // A listener is opened and closed only to obtain a free port for the service to listen
            // on as a server.
            using (CgPeer free = CgPeer.Listen(0))
                _cg.Settings.CgTcpConnectionPort = free.Port;
            _cg.Settings.CgTcpConnectionType = TcpConnectionType.Server;
            _cg.Settings.CgEncoding = CgEncoding.Iso88591;
            var ii = _cg.Select<IntelligentInterfaceCgService>();
            // The service is the server here, so the test connects to it as the engine.
            using var engine = CgPeer.Connect("127.0.0.1", _cg.Settings.CgTcpConnectionPort);

            // The 999 request draws no reply, so the first line read answers 101.
            engine.Send(@"X\1\*\999\1\\");
            engine.Send(@"X\1\*\101\1\P2\3A\\");
            // The reply carries the Score values of tabs 1, P2 and 3, in that order.
            Assert.Equal(@"R\1\Home\P2=2\Score 101\\", engine.ReadLine(Timeout));
            engine.Send(@"X\1\*\300\1\\");
            Assert.Equal(@"R\1\Mets Yankees\\", engine.ReadLine(Timeout));
            // Asked after 300, because 301's linked page answers in the game chosen for 300.
            engine.Send(@"X\1\*\301\1\\");
            Assert.Equal(@"R\1\Yankees\\", engine.ReadLine(Timeout));

            ii.Read(await LiveInsert(_cg.Page("Lower")));
            ii.Transfer();
            // After Read and Transfer three frames arrive: W with page 500, template and tab
            // values, then a V frame and a Y frame.
            Assert.Equal(new[] { @"W\500\Lower\Hi there\No\\", @"V\5\3\1\1\500\0\\", @"Y\Õù\\" }, Read(engine, 3));
        }

        [Fact]
        public async Task GardadexXpression_SrdiReadAndLiveInsert()
        {
            // Xpression uses two sockets. The service sends TEMPLATEDATA to the talk listener at
            // the remote port, and it accepts SRDI requests on its local port.
            using var talk = CgPeer.Listen(0);
            using (CgPeer free = CgPeer.Listen(0))
                _cg.Settings.GardadexTalkLocalPort = free.Port;
            _cg.Settings.GardadexTalkRemotePort = talk.Port;
            var xpression = _cg.Select<GardadexXpressionCgService>();
            using var srdi = CgPeer.Connect("127.0.0.1", _cg.Settings.GardadexTalkLocalPort);
            // Requests are sent only once IsActive is true.
            await WaitUntil(() => xpression.IsActive);

            // The noop and the unmatched 999 read add nothing to the talk output, so the first
            // lines read belong to 101.
            srdi.Send("noop");
            srdi.Send("SRDI READ 999 Score");
            srdi.Send("SRDI READ 101 Score");
            Assert.Equal(Score.Select(x => $"TEMPLATEDATA Score:{x.Tab}:{x.Value}"), Read(talk, Score.Length));

            xpression.Read(await LiveInsert(_cg.Page("Lower")));
            // The live insert is focused by its page number 500 before its tab data is sent.
            Assert.Equal(new[] { "FOCUS 500", "TEMPLATEDATA 500:1:Hi there", "TEMPLATEDATA 500:2:No" }, Read(talk, 3));
        }

        [Fact]
        public async Task TvGraphicsEgc_LiveInsertShownUpdatedHiddenAndPreviewed()
        {
            using var egc = CgPeer.Listen(0);
            _cg.Settings.TvGraphicsEgcPort = egc.Port;
            var service = _cg.Select<TvGraphicsEgcCgService>();
            await WaitUntil(() => service.IsActive);
            var message = await LiveInsert(_cg.Page("Lower"));

            // Sends the message and parses the JSON line the service wrote. It then acknowledges
            // with an XML reply carrying the same ID and waits until the active-graphics set
            // matches onAir. Show and Update leave 500 active; Hide and Preview leave it inactive.
            async Task<JObject> Command(Action<CgMessage> send, string command, bool onAir)
            {
                send(message);
                var outer = JObject.Parse(egc.ReadLine(Timeout));
                egc.Send($"<msg id=\"{outer["ID"]}\" response=\"{command}\" result=\"success\"/>");
                await WaitUntil(() => service.ActiveGraphics.Contains("500") == onAir);
                Assert.Equal(("500", "GfxCommand"), ((string)outer["ID"], (string)outer["Name"]));
                // Data is JSON held as a string inside the outer object, so it is parsed a second
                // time.
                return JObject.Parse((string)outer["Data"]);
            }

            var show = await Command(service.ShowGraphic, "Show", true);
            // The template and the tab values travel as SRDI.Template and SRDI.n keys.
            Assert.Equal(JObject.Parse("{'GfxName':'500','Command':'Show','Data':{'SRDI.Template':'Lower','SRDI.1':'Hi there','SRDI.2':'No'}}"), show, JToken.EqualityComparer);
            Assert.Equal("Update", (string)(await Command(service.UpdateGraphic, "Update", true))["Command"]);
            Assert.Equal("Hide", (string)(await Command(service.HideGraphic, "Hide", false))["Command"]);
            Assert.Equal("Preview", (string)(await Command(service.PreviewGraphic, "Preview", false))["Command"]);
        }
    }
}
