using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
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
            Assert.All(new[] { typeof(RenlavanNbaPlugin), typeof(RenlavanMlbPlugin), typeof(RenlavanReportsPlugin), typeof(OnAirPlugin) },
                type => Assert.NotNull(PluginManager.Instance.Plugins.First(type.IsInstanceOfType).SettingsManager));
            Assert.NotNull(DependencyManager.Instance.ResolveInstance<RenlavanNbaDataService>());
            Assert.NotNull(DependencyManager.Instance.ResolveInstance<RenlavanMlbDataService>());
            // The plugin tabs and the OnAir CG handler, which App hands to the CG service manager.
            Assert.Equal(new[] { "NBA (Renlavan)", "MLB (Renlavan)" }, PluginManager.Instance.GetFeaturesByType<IPluginTab>().Select(x => x.TabTitle));
            Assert.NotEmpty(PluginManager.Instance.GetFeaturesByType<IPluginCgHandler>());
            Assert.Equal(4, CgServiceManager.Instance.Services.Select(x => x.Name).Distinct().Count());
        }

        [Fact]
        public void Roster_DownloadedThroughTheUpdateService_IsLoadedByRosterManager()
        {
            const string path = "/dl/00000000-0000-0000-0000-000000000000/rosters/srdi-roster-nba.xml";
            Assert.Contains(_startup.Web.Requests, x => x.Host == "downloads.example" && x.Path == path);
            Assert.Equal(File.ReadAllText(Path.Combine(_startup.Web.DataDirectory, "downloads.example" + path)), File.ReadAllText(Path.Combine(LauncherStartup.RosterDirectory, "srdi-roster-nba.xml")));
            var team = RosterManager.Instance.GetTeamFromProvider<BasketballRosterTeam>("nba", "RenlavanApi", "demo-bos");
            Assert.Equal(("bos", "Celtics", "nba"), (team.Id, team.Nickname, team.Roster.Name));
            Assert.Same(team, RosterManager.Instance.GetPlayer<BasketballRosterPlayer>("nba", "bos-0").Team);
            // The other rosters are not served: nothing is written or loaded for them.
            Assert.False(File.Exists(Path.Combine(LauncherStartup.RosterDirectory, "srdi-roster-wnba.xml")));
            Assert.Null(RosterManager.Instance.GetRoster<BasketballRoster>("wnba"));
        }

        [Fact]
        public void ScoreBugConfiguration_FoundInTheProjectsFolder_AppliesCgSettingsProjectAndKeys()
        {
            // The folder the service scans; on Linux the Windows path is one folder name here.
            var folder = Path.Combine(@"C:\TVG-Basketball X\Projects", "Arena");
            Directory.CreateDirectory(folder);
            var srdiPath = Path.Combine(folder, "SRDI NBA Score Bug.srdi");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Launcher/Data/ScoreBug.config"), Path.Combine(folder, "SRDI NBA Score Bug.config"), true);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Launcher/Data/ScoreBug.srdi"), srdiPath, true);
            var settings = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>().GetSettingsManager<GlobalSettingsManager>();
            var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
            var previousProject = projectManager.ProjectLocation;
            settings.CgTcpConnectionPort = 5001;
            settings.CgTcpConnectionType = TcpConnectionType.Server;
            settings.CgEncoding = CgEncoding.Unicode;
            try
            {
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
            var updated = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            dataService.GameDataUpdated += (sender, e) => updated.TrySetResult(true);
            await dataService.PopulateSchedule(DateTime.Today);
            dataService.SelectedGame = dataService.ScheduledGames.Single();
            dataService.Start();
            try
            {
                await updated.Task.WaitAsync(TimeSpan.FromSeconds(30));

                // A client that connects after the update gets the snapshot at once.
                using var client = new TcpClient();
                await client.ConnectAsync("127.0.0.1", 5336);
                using var reader = new StreamReader(client.GetStream());
                var packet = JObject.Parse(await reader.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(10)));

                Assert.Equal(("game", "SRDI", true), ((string)packet["dataType"], (string)packet["source"], (bool)packet["isConnected"]));
                var game = JObject.Parse((string)packet["payload"]);
                Assert.Equal("demo-nba-game", (string)game["id"]);
                // The home team is mapped through the nba roster, which gives its stats id.
                Assert.Equal(new[] { "away Knicks ", "home Celtics demo-bos" }, game["teams"].Select(t => $"{t["side"]} {t["nickname"]} {t["statsId"]}"));
                Assert.Equal(5, game["teams"][0]["lineup"].Count());
            }
            finally
            {
                dataService.Stop();
            }
        }
    }
}
