/*
 * Checks the state left by the Launcher fixture's startup. It covers the plugins from the four
 * assemblies, the NBA roster download, the update service's file handling, a score bug
 * configuration found on disk, and a score bug game snapshot sent over TCP. A separate class
 * builds the snapshot object straight from test game data and checks its event indexes, leader
 * lists, lineups and minutes formatting.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.OnAir;
using SportsDataInterface.Plugins.RenlavanMlb;
using SportsDataInterface.Plugins.RenlavanMlb.Services;
using SportsDataInterface.Plugins.RenlavanNba;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.Services;
using SportsDataInterface.Plugins.RenlavanReports;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Launcher;
using SportsDataInterface.Tests.Sports;
using Xunit;

namespace SportsDataInterface.Tests.Launcher
{
    [Collection("Launcher")]
    public class LauncherTests
    {
        private readonly LauncherStartup _startup;

        public LauncherTests(LauncherStartup startup) => _startup = startup;

        [Fact]
        public void Startup_InitializesAndLoadsThePluginsOfTheFourAssemblies()
        {
            // First throws if a plugin type was not loaded, and NotNull requires every one to have
            // a settings manager.
            Assert.All(new[] { typeof(RenlavanNbaPlugin), typeof(RenlavanMlbPlugin), typeof(RenlavanReportsPlugin), typeof(OnAirPlugin) },
                type => Assert.NotNull(PluginManager.Instance.Plugins.First(type.IsInstanceOfType).SettingsManager));
            Assert.NotNull(DependencyManager.Instance.ResolveInstance<RenlavanNbaDataService>());
            Assert.NotNull(DependencyManager.Instance.ResolveInstance<RenlavanMlbDataService>());
            // The plugin tabs and the OnAir CG handler, which App hands to the CG service manager.
            Assert.Equal(new[] { "NBA (Renlavan)", "MLB (Renlavan)" }, PluginManager.Instance.GetFeaturesByType<IPluginTab>().Select(x => x.TabTitle));
            Assert.NotEmpty(PluginManager.Instance.GetFeaturesByType<IPluginCgHandler>());
            // Names are made distinct, so a service listed twice counts once; four matches the
            // services added in the fixture.
            Assert.Equal(4, CgServiceManager.Instance.Services.Select(x => x.Name).Distinct().Count());
        }

        [Fact]
        public void Roster_DownloadedThroughTheUpdateService_IsLoadedByRosterManager()
        {
            // This request is made during startup, when the NBA plugin's Load fetches its roster.
            // The file written to the roster folder must match the served file's text.
            const string path = "/dl/00000000-0000-0000-0000-000000000000/rosters/srdi-roster-nba.xml";
            Assert.Contains(_startup.Web.Requests, x => x.Host == "downloads.example" && x.Path == path);
            Assert.Equal(File.ReadAllText(Path.Combine(_startup.Web.DataDirectory, "downloads.example" + path)), File.ReadAllText(Path.Combine(LauncherStartup.RosterDirectory, "srdi-roster-nba.xml")));
            // The provider id "demo-bos" resolves to the team with Id "bos". The player "bos-0"
            // must point back to that same team object.
            var team = RosterManager.Instance.GetTeamFromProvider<BasketballRosterTeam>("nba", "RenlavanApi", "demo-bos");
            Assert.Equal(("bos", "Celtics", "nba"), (team.Id, team.Nickname, team.Roster.Name));
            Assert.Same(team, RosterManager.Instance.GetPlayer<BasketballRosterPlayer>("nba", "bos-0").Team);
            // The other rosters are not served: nothing is written or loaded for them.
            Assert.False(File.Exists(Path.Combine(LauncherStartup.RosterDirectory, "srdi-roster-wnba.xml")));
            Assert.Null(RosterManager.Instance.GetRoster<BasketballRoster>("wnba"));
        }

        [Theory]
        [InlineData("https://downloads.example/dl/00000000-0000-0000-0000-000000000000/rosters/srdi-roster-nba.xml", true)]
        [InlineData("/rosters/srdi-roster-nhl.xml", false)]
        public async Task UpdateService_WritesTheDownload_OrLeavesTheLocalFileOnAnError(string remotePath, bool served)
        {
            // The temp file starts as "old", so the text check shows whether the download replaced
            // it.
            var local = Path.GetTempFileName();
            File.WriteAllText(local, "old");
            try
            {
                // The task is created before branching. A full URL is served and its roster XML is
                // written. A bare path with no host ends in HttpRequestException and the file
                // keeps "old".
                var update = DependencyManager.Instance.ResolveInstance<IUpdateService>().UpdateLocalFileAsync(remotePath, local);
                if (served)
                    await update;
                else
                    await Assert.ThrowsAsync<HttpRequestException>(() => update);
                Assert.Equal(served, File.ReadAllText(local).Contains("<BasketballRoster>"));
            }
            finally
            {
                File.Delete(local);
            }
        }

        [Fact]
        public void ScoreBugConfiguration_FoundInTheProjectsFolder_AppliesCgSettingsProjectAndKeys()
        {
            // The folder the service scans; on Linux the Windows path is one folder name here.
            var folder = Path.Combine(@"C:\TVG-Basketball X\Projects", "Arena");
            Directory.CreateDirectory(folder);
            var srdiPath = Path.Combine(folder, "SRDI NBA Score Bug.srdi");
            // The project folder needs both files under these fixed names; copies overwrite, so
            // reruns don't fail on leftovers.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Launcher/Data/ScoreBug.config"), Path.Combine(folder, "SRDI NBA Score Bug.config"), true);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Launcher/Data/ScoreBug.srdi"), srdiPath, true);
            // Skipped: a folder without the project file, and one whose settings file is not readable.
            Directory.CreateDirectory(Path.Combine(folder, "../No Project"));
            File.Copy(Path.Combine(folder, "SRDI NBA Score Bug.config"), Path.Combine(folder, "../No Project/SRDI NBA Score Bug.config"), true);
            Directory.CreateDirectory(Path.Combine(folder, "../Broken"));
            // The settings file is only an opening element, so it can't be parsed.
            File.WriteAllText(Path.Combine(folder, "../Broken/SRDI NBA Score Bug.config"), "<SrdiNbaScoreBugConfiguration>");
            File.Copy(srdiPath, Path.Combine(folder, "../Broken/SRDI NBA Score Bug.srdi"), true);
            var settings = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>().GetSettingsManager<GlobalSettingsManager>();
            var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
            var previousProject = projectManager.ProjectLocation;
            // These global CG settings differ from the configuration's values, so the later
            // asserts show Load overwrote them: 5001 becomes 5000, Server becomes Client, Unicode
            // becomes Utf8.
            settings.CgTcpConnectionPort = 5001;
            settings.CgTcpConnectionType = TcpConnectionType.Server;
            settings.CgEncoding = CgEncoding.Unicode;
            try
            {
                // Single also proves both sibling folders were skipped; the configuration's name
                // comes from its folder, "Arena".
                var configuration = Assert.Single(new SrdiScoreBugConfigurationService().Configurations);
                Assert.Equal(("Arena", "NBA Basketball"), (configuration.Name, configuration.Category));

                configuration.Load();

                Assert.Equal("Intelligent Interface", CgServiceManager.Instance.SelectedService.Name);
                Assert.Equal(("localhost", 5000, TcpConnectionType.Client, CgEncoding.Utf8), (settings.CgTcpConnectionHost, settings.CgTcpConnectionPort, settings.CgTcpConnectionType, settings.CgEncoding));
                Assert.Equal(srdiPath, projectManager.ProjectLocation);
                Assert.Equal("Score Bug", projectManager.ProjectContainer.PageFolders.Single().Name);
                var nba = (RenlavanNbaSettingsManager)LauncherStartup.Plugin<RenlavanNbaPlugin>().SettingsManager;
                Assert.Equal(("nba-key", "trial", "wnba-key", "production"), (nba.RenlavanNbaApiKey, nba.RenlavanNbaApiKeyType, nba.RenlavanWnbaApiKey, nba.RenlavanWnbaApiKeyType));
                Assert.Equal((true, "ngss-key", "Central"), (nba.EnableNgss, nba.NgssAuthorizationKey, nba.NgssEndPoint.Name));
                Assert.Equal("reports-key", ((RenlavanReportsSettingsManager)LauncherStartup.Plugin<RenlavanReportsPlugin>().SettingsManager).AuthorizationKey);
            }
            finally
            {
                // Restores the earlier project and deletes the whole projects tree, including the
                // sibling folders.
                projectManager.Load(previousProject);
                Directory.Delete(@"C:\TVG-Basketball X\Projects", true);
            }
        }

        [Fact]
        public async Task ScoreBugStream_SendsTheLoadedGameToAClient()
        {
            var nba = (RenlavanNbaSettingsManager)LauncherStartup.Plugin<RenlavanNbaPlugin>().SettingsManager;
            nba.EnableNgss = false;
            nba.RenlavanNbaApiKey = "offlineDemoData";
            var dataService = DependencyManager.Instance.ResolveInstance<RenlavanNbaDataService>();
            // RunContinuationsAsynchronously stops the awaiting test from resuming inline on the
            // thread that raises GameDataUpdated.
            var updated = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            dataService.GameDataUpdated += (sender, e) => updated.TrySetResult(true);
            await dataService.PopulateSchedule(DateTime.Today);
            dataService.SelectedGame = dataService.ScheduledGames.Single(x => x.Id == "demo-nba-game");
            dataService.Start();
            try
            {
                // The wait is bounded, so a stalled service fails the test instead of hanging it.
                await updated.Task.WaitAsync(TimeSpan.FromSeconds(30));

                // A client that connects after the update gets the snapshot at once.
                using var client = new TcpClient();
                // The score bug stream service started in the fixture must be accepting
                // connections on this loopback port.
                await client.ConnectAsync("127.0.0.1", 5336);
                using var reader = new StreamReader(client.GetStream());
                // Each packet is one line of JSON, and the game inside it is a JSON string in
                // payload, so it is parsed a second time.
                var packet = JObject.Parse(await reader.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(10)));

                Assert.Equal(("game", "SRDI", true), ((string)packet["dataType"], (string)packet["source"], (bool)packet["isConnected"]));
                var game = JObject.Parse((string)packet["payload"]);
                Assert.Equal("demo-nba-game", (string)game["id"]);
                // The home team is mapped through the nba roster, which gives its stats id.
                Assert.Equal(new[] { "away Knicks ", "home Celtics demo-bos" }, game["teams"].Select(t => $"{t["side"]} {t["nickname"]} {t["statsId"]}"));
                Assert.Equal(5, game["teams"][0]["lineup"].Count());
                // The same snapshot again on the five-second refresh.
                var again = JObject.Parse(await reader.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(10)));
                Assert.Equal((string)packet["payload"], (string)again["payload"]);
            }
            finally
            {
                // Stopped in finally, so the service doesn't keep polling after a failed assert.
                dataService.Stop();
            }
        }
    }

    /// <summary>
    /// Not in the Launcher collection: it builds the snapshot object directly and needs no fixture.
    /// </summary>
    public class ScoreBugSnapshotTests
    {
        [Fact]
        public void GameSnapshot_IndexesEventsAndLineups_AndKeepsTheTopFiveLeaders()
        {
            var game = SportsTestData.BasketballGame();
            var away = game.AwayTeam.Players.ToList();
            var home = game.HomeTeam.Players.ToList();
            // Sets 1 hour 5 minutes 30 seconds; after UpdateTotals this formats as "65:30", while
            // a player with no minutes shows "-:--".
            home[0].Periods[0].Minutes = new TimeSpan(1, 5, 30);
            game.UpdateTotals();
            PlayByPlayEvent Event(string id, string type, Team team, Player player, bool scoring = false, string subType = null) =>
                new PlayByPlayEvent { EventId = id, EventType = type, AttributionTeam = team, AttributionPlayer = player, IsScoringEvent = scoring, SubType = subType };
            // Field goals keep only scoring shots, so e3 is left out. Fouls keep e4 with subtype
            // "personal" but not e5 ("drawn") or e6 (no subtype). Each entry is "id:team.player",
            // where team 0 is away, team 1 is home, and player is the index in that team's list.
            game.PlayByPlayEvents = new[]
            {
                Event("e1", "3pt", game.AwayTeam, away[1], true), Event("e2", "2pt", game.HomeTeam, home[0], true), Event("e3", "2pt", game.HomeTeam, home[0]),
                Event("e4", "foul", game.HomeTeam, home[1], subType: "personal"), Event("e5", "foul", game.AwayTeam, away[0], subType: "drawn"), Event("e6", "foul", game.AwayTeam, away[0]),
                // A player of the other team: no index to send.
                Event("e7", "turnover", game.AwayTeam, home[0]),
            };

            var snapshot = JObject.FromObject(new SrdiNbaScoreBugDataStreamService.GameObject(game));

            string Events(string list) => string.Join(" ", snapshot[list].Select(x => $"{x["id"]}:{x["team"]}.{x["player"]}"));
            Assert.Equal(("e1:0.1 e2:1.0", "e1:0.1", "e4:1.1", ""), (Events("fieldGoals"), Events("threePointers"), Events("fouls"), Events("turnovers")));
            // Highest first and five at most: the Hawks' fourth player (4 points) is left out.
            Assert.Equal("20:1.0 12:0.0 8:0.1 6:1.1 5:0.2", string.Join(" ", snapshot["leaders"]["points"].Select(x => $"{x["amount"]}:{x["team"]}.{x["player"]}")));
            Assert.Empty(snapshot["leaders"]["assists"]);
            // Starters in jersey order (2, 7, 10) in five slots, -1 where there is none.
            Assert.Equal("1 2 0 -1 -1", string.Join(" ", snapshot["teams"][0]["lineup"].Select(x => x["starter"])));
            Assert.Equal(("65:30", "-:--"), ((string)snapshot["teams"][1]["players"][0]["gameStats"]["minutes"], (string)snapshot["teams"][1]["players"][1]["gameStats"]["minutes"]));
        }
    }
}
