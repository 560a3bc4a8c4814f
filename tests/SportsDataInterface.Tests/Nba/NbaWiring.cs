using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.FeatureSet.DataServices;
using SportsDataInterface.Plugins.RenlavanNba.FeatureSet.PageServices;
using SportsDataInterface.Plugins.RenlavanNba.Services;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Services;
using SportsDataInterface.Tests.Common;
using StandIns;
using Xunit;

namespace SportsDataInterface.Tests.Nba
{
    /// <summary>
    /// App.OnStartup's non-WPF part, the reports plugin's report service, then RenlavanNbaPlugin.Load
    /// without its tab and configuration page (WPF controls); the API hosts answered by the web stand-in
    /// from Data/web, the roster "downloaded" from Data.
    /// </summary>
    public class NbaWiring : IDisposable
    {
        public static readonly string DataDirectory = Path.Combine(AppContext.BaseDirectory, "Nba", "Data");
        public static readonly DateTime GameDay = new DateTime(2024, 10, 22);

        public WebStandIn Web { get; }
        public RenlavanNbaSettingsManager Settings { get; }
        public RenlavanNbaDataService DataService { get; }
        public RenlavanNbaPageService PageService { get; }
        /// <summary>
        /// Captured before the constructor replaces the default proxy, so Dispose can restore it.
        /// </summary>
        private readonly System.Net.IWebProxy _previousProxy = HttpClient.DefaultProxy;

        public NbaWiring()
        {
            var configurationContainer = new ConfigurationContainer();
            configurationContainer.AddSettingsManager<GlobalSettingsManager>();
            configurationContainer.AddSettingsManager<BaseballSettingsManager>();
            DependencyManager.Instance.RegisterInstance<IConfigurationContainer>(configurationContainer);
            DependencyManager.Instance.RegisterInstance<IProjectManager>(new DefaultProjectManager());
            DependencyManager.Instance.RegisterInstance<IFormattingManager>(new ProjectFormattingManager());
            DependencyManager.Instance.RegisterInstance<IRequestPageProcessor>(new RequestPageProcessor());

            Web = WebStandIn.Start(0, Path.Combine(DataDirectory, "web"));
            HttpClient.DefaultProxy = Web.Proxy;

            ReportServiceManager.Instance.AddReportService(new RenlavanNbaReportService(new RenlavanReportsSettingsManager { AuthorizationKey = "reports-key" }));

            // By default NGSS is off and the test URI and game id are empty. StartGame overrides
            // EnableNgss, the endpoint and the test URI for each test.
            Settings = new RenlavanNbaSettingsManager
            {
                RenlavanNbaApiKey = "nba-key",
                RenlavanNbaApiKeyType = "production",
                NgssAuthorizationKey = "ngss-key",
                NgssTestUri = string.Empty,
                NgssTestGameId = string.Empty,
                NgssReadPlayerPositions = true,
                EnableNgss = false,
            };
            DataService = new RenlavanNbaDataService(Settings);
            PageService = new RenlavanNbaPageService(DataService);
            // Rosters are read from the Data folder itself, not from a subfolder.
            DependencyManager.Instance.RegisterInstance<IUpdateService>(new RosterFiles(DataDirectory));
            // Each of the three rosters is dropped and then loaded in turn.
            // GetAwaiter().GetResult() blocks the constructor and rethrows the original exception,
            // not an AggregateException.
            foreach (var roster in new[] { "nba", "wnba", "nbdl" })
            {
                Rosters.Drop(roster);
                RosterManager.Instance.UseRoster<BasketballRoster>(roster).GetAwaiter().GetResult();
            }
            PluginManager.Instance.RegisterFeature(new RenlavanNbaDataServiceFeature(DataService));
            PluginManager.Instance.RegisterFeature(new RenlavanNbaPageServiceFeature(PageService));
            DependencyManager.Instance.RegisterInstance<RenlavanNbaDataService>(DataService);
        }

        /// <summary>As the Game tab does: the day's schedule, game g1 selected, Start; returns once the first load is done.</summary>
        public async Task StartGame(bool enableNgss, NgssEndPointConfiguration endPoint = null, string testUri = "")
        {
            Settings.EnableNgss = enableNgss;
            // Without an explicit endpoint, the first configured one is used; First throws if
            // NgssEndPoints is empty.
            Settings.NgssEndPoint = endPoint ?? Settings.NgssEndPoints.First();
            Settings.NgssTestUri = testUri;
            await DataService.PopulateSchedule(GameDay);
            // Single throws if "g1" is missing from the schedule or appears more than once.
            DataService.SelectedGame = DataService.ScheduledGames.Single(x => x.Id == "g1");

            // TrySetResult tolerates the event being raised again by later loads. The handler goes
            // on before Start so a fast first load is caught, and it is removed afterwards so
            // repeated StartGame calls do not pile handlers onto the shared service.
            var loaded = new TaskCompletionSource();
            EventHandler handler = (s, e) => loaded.TrySetResult();
            DataService.GameDataLoaded += handler;
            DataService.Start();
            // WaitAsync throws a TimeoutException after 30 seconds, which fails the calling test.
            await loaded.Task.WaitAsync(TimeSpan.FromSeconds(30));
            DataService.GameDataLoaded -= handler;
        }

        public string Value(string path) => DataService.DataTokenizer.GetValue(path);

        /// <summary>Waits for live messages to be applied (the feed raises updates as they come).</summary>
        public async Task<string> ValueWhen(string path, string expected)
        {
            // Polls up to 100 times at 100 ms intervals, so about 10 seconds. It returns the last
            // value read even when it never matched, so the caller's assertion shows the actual
            // value. For example, a value that matches on the fourth read comes back after roughly
            // 300 ms.
            for (int i = 0; i < 100 && Value(path) != expected; i++)
                await Task.Delay(100);
            return Value(path);
        }

        public void Dispose()
        {
            DataService.Stop();
            HttpClient.DefaultProxy = _previousProxy;
            Web.Dispose();
        }
    }

    [CollectionDefinition("Nba")]
    public class NbaCollection : ICollectionFixture<NbaWiring> { }
}
