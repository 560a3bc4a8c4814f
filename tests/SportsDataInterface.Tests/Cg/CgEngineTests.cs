using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using Xunit;

namespace SportsDataInterface.Tests.Cg
{
    /// <summary>
    /// Each engine asks for page 101 of the test project (or gets the operator's live insert), with
    /// the test as the engine on 127.0.0.1.
    /// </summary>
    [Collection("Cg")]
    public class CgEngineTests
    {
        /// <summary>Page "Score" for 101: text, user script, tags, expression, script, array.</summary>
        private static readonly (string Tab, string Value)[] Score =
        {
            ("1", "Home"), ("2", "101!"), ("3", "Score 101"), ("4", "202"), ("5", "SCORE"), ("P1", "P1=1"), ("P2", "P2=2")
        };

        private readonly CgWiring _cg;

        public CgEngineTests(CgWiring cg) => _cg = cg;

        /// <summary>What the live insert views send: the insert processed again, as a message.</summary>
        private async Task<CgMessage> LiveInsert(Page page)
        {
            await PageServiceManager.Instance.ProcessLiveInsert(page);
            var result = PageServiceManager.Instance.GetLiveInsertProcessorResult(page);
            return new CgMessage(result.Page, result.Template, result.Select(x => new CgTabValue(x.Key, x.Value)));
        }

        private static async Task WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
                await Task.Delay(20);
            Assert.True(condition());
        }

        [Fact]
        public async Task VizTrio_PageReadAndLiveInsertRead()
        {
            using var trio = new EnginePeer();
            _cg.Settings.CgTcpConnectionPort = trio.Port;
            var viz = _cg.Select<VizTrioSocketCgService>();
            await trio.AcceptAsync();

            trio.Send("tvg_viz_read 1 999 1\ntvg_viz_read 1 101 1 2\n");
            Assert.Equal(Score.Select(x => $"tvg_set_tab {x.Tab} {x.Value}"), await trio.ReadLinesAsync(Score.Length));

            var lower = _cg.Page("Lower");
            viz.Read(lower, await LiveInsert(lower));
            Assert.Equal("tvg_live_insert_read p2 500", (await trio.ReadLinesAsync(1))[0]);
            trio.Send("tvg_live_insert_read p2 500\r\n");
            Assert.Equal(new[] { "tvg_set_tab 1 Hello", "tvg_set_tab 2 Yes" }, await trio.ReadLinesAsync(2));
        }

        [Fact]
        public async Task IntelligentInterface_PageReadAndLiveInsertTransfer()
        {
            using var engine = new EnginePeer();
            _cg.Settings.CgTcpConnectionPort = engine.Port;
            var ii = _cg.Select<IntelligentInterfaceCgService>();
            await engine.AcceptAsync();

            engine.Send(@"X\1\*\999\1\\" + "\r\n" + @"X\1\*\101\1\P2\3A\\" + "\r\n");
            Assert.Equal(@"R\1\Home\P2=2\Score 101\\", (await engine.ReadLinesAsync(1))[0]);

            var lower = _cg.Page("Lower");
            ii.Read(await LiveInsert(lower));
            ii.Transfer();
            Assert.Equal(new[] { @"W\500\Lower\Hello\Yes\\", @"V\5\3\1\1\500\0\\", @"Y\Õù\\" }, await engine.ReadLinesAsync(3));
        }

        [Fact]
        public async Task GardadexXpression_SrdiReadAndLiveInsert()
        {
            using var talk = new EnginePeer();
            using var srdi = new EnginePeer();
            _cg.Settings.GardadexTalkRemotePort = talk.Port;
            _cg.Settings.GardadexTalkLocalPort = EnginePeer.FreePort();
            var xpression = _cg.Select<GardadexXpressionCgService>();
            await talk.AcceptAsync();
            await srdi.ConnectAsync(_cg.Settings.GardadexTalkLocalPort);
            await WaitUntil(() => xpression.IsActive);

            srdi.Send("noop\r\nSRDI READ 999 Score\r\nSRDI READ 101 Score\r\n");
            Assert.Equal(Score.Select(x => $"TEMPLATEDATA Score:{x.Tab}:{x.Value}"), await talk.ReadLinesAsync(Score.Length));

            xpression.Read(await LiveInsert(_cg.Page("Lower")));
            Assert.Equal(new[] { "FOCUS 500", "TEMPLATEDATA 500:1:Hello", "TEMPLATEDATA 500:2:Yes" }, await talk.ReadLinesAsync(3));
        }

        [Fact]
        public async Task TvGraphicsEgc_LiveInsertShownUpdatedAndHidden()
        {
            using var egc = new EnginePeer();
            _cg.Settings.TvGraphicsEgcPort = egc.Port;
            var service = _cg.Select<TvGraphicsEgcCgService>();
            await egc.AcceptAsync();
            await WaitUntil(() => service.IsActive);
            var message = await LiveInsert(_cg.Page("Lower"));

            async Task<JObject> Command(Action<CgMessage> send, string command, bool onAir)
            {
                send(message);
                var outer = JObject.Parse((await egc.ReadLinesAsync(1))[0]);
                egc.Send($"<msg id=\"{outer["ID"]}\" response=\"{command}\" result=\"success\"/>\r\n");
                await WaitUntil(() => service.ActiveGraphics.Contains("500") == onAir);
                Assert.Equal(("500", "GfxCommand"), ((string)outer["ID"], (string)outer["Name"]));
                return JObject.Parse((string)outer["Data"]);
            }

            var show = await Command(service.ShowGraphic, "Show", true);
            Assert.Equal(JObject.Parse("{'GfxName':'500','Command':'Show','Data':{'SRDI.Template':'Lower','SRDI.1':'Hello','SRDI.2':'Yes'}}"), show, JToken.EqualityComparer);
            Assert.Equal("Update", (string)(await Command(service.UpdateGraphic, "Update", true))["Command"]);
            Assert.Equal("Hide", (string)(await Command(service.HideGraphic, "Hide", false))["Command"]);
        }
    }
}
