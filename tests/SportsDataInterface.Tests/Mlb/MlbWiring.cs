using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanMlb;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanMlb.FeatureSet.Services;
using SportsDataInterface.Plugins.RenlavanMlb.Services;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Services;
using SportsDataInterface.Tests.Common;
using StandIns;
using Xunit;

namespace SportsDataInterface.Tests.Mlb
{
    /// <summary>
    /// The fixture changes the process-wide HttpClient.DefaultProxy and singleton registrations,
    /// which the other collections also set, so this collection does not run in parallel with them.
    /// </summary>
    [CollectionDefinition("Mlb", DisableParallelization = true)]
    public class MlbCollection : ICollectionFixture<MlbWiring> { }

    /// <summary>
    /// The MLB plugin as the program joins it, against the web stand-in (Data/web): App's non-WPF
    /// registrations, the reports plugin's MLB report service, then RenlavanMlbPlugin.Initialize and
    /// Load without the tab and configuration page (WPF). Then, as the game tab does: the day's
    /// schedule, the game "g1" selected and the data service started until its game data loaded.
    /// </summary>
    public sealed class MlbWiring : IDisposable
    {
        /// <summary>
        /// Test data is read from the build output, so the Mlb/Data tree must be copied next to the
        /// test assembly.
        /// </summary>
        public static readonly string DataDirectory = Path.Combine(AppContext.BaseDirectory, "Mlb", "Data");

        private readonly IWebProxy _proxy = HttpClient.DefaultProxy;

        public MlbWiring()
        {
            Web = WebStandIn.Start(0, Path.Combine(DataDirectory, "web"));
            HttpClient.DefaultProxy = Web.Proxy;
            // Schedules cached by an earlier run would be read instead of the stand-in's.
            string cache = Path.Combine(AppContext.BaseDirectory, "_cache", "2024");
            if (Directory.Exists(cache))
                Directory.Delete(cache, true);

            // These services are registered before the plugin is initialized, so anything it
            // resolves from DependencyManager during Initialize finds them.
            var configuration = new ConfigurationContainer();
            configuration.AddSettingsManager<GlobalSettingsManager>();
            configuration.AddSettingsManager<BaseballSettingsManager>();
            DependencyManager.Instance.RegisterInstance<IConfigurationContainer>(configuration);
            DependencyManager.Instance.RegisterInstance<IProjectManager>(Project);
            DependencyManager.Instance.RegisterInstance<IFormattingManager>(new ProjectFormattingManager());
            DependencyManager.Instance.RegisterInstance<IRequestPageProcessor>(new RequestPageProcessor());
            DependencyManager.Instance.RegisterInstance<ILiveInsertProcessor>(new LiveInsertProcessor());
            // The update service is what fetches a roster file; here it is served from
            // Data/rosters rather than downloaded.
            DependencyManager.Instance.RegisterInstance<IUpdateService>(new RosterFiles(Path.Combine(DataDirectory, "rosters")));

            ReportServiceManager.Instance.AddReportService(new RenlavanMlbReportService(new RenlavanReportsSettingsManager { AuthorizationKey = "key" }));

            // Wait blocks here because an xUnit fixture is built by a synchronous constructor.
            new RenlavanMlbPlugin().Initialize().Wait();
            var settings = new RenlavanMlbSettingsManager { RenlavanMlbApiKey = "key", RenlavanMlbApiKeyType = "production" };
            DataService = new RenlavanMlbDataService(settings);
            PageService = new RenlavanMlbPageService(DataService);
            // Dropped first, so UseRoster gets the roster afresh through the update service
            // registered above.
            Rosters.Drop("mlb");
            RosterManager.Instance.UseRoster<BaseballRoster>("mlb").Wait();
            PluginManager.Instance.RegisterFeature(new RenlavanMlbDataServiceFeature(DataService));
            PluginManager.Instance.RegisterFeature(new RenlavanMlbPageServiceFeature(PageService));
            DependencyManager.Instance.RegisterInstance<RenlavanMlbDataService>(DataService);

            DataService.PopulateSchedule(new DateTime(2024, 7, 4)).Wait();
            Schedule = DataService.ScheduledGames.ToList();
            // The handler is attached before Start, so a load that finishes quickly is not missed.
            // If no load arrives within 60 seconds, Wait returns false and construction goes on.
            using var loaded = new ManualResetEventSlim();
            DataService.GameDataLoaded += (s, e) => loaded.Set();
            // First throws if no scheduled game has the id "g1", and that fails the whole
            // collection.
            DataService.SelectedGame = Schedule.First(x => x.Id == "g1");
            DataService.Start();
            loaded.Wait(TimeSpan.FromSeconds(60));
        }

        public WebStandIn Web { get; }
        public MemoryProjectManager Project { get; } = new MemoryProjectManager();
        public RenlavanMlbDataService DataService { get; }
        public RenlavanMlbPageService PageService { get; }
        public List<ScheduledGame> Schedule { get; }

        public void Dispose()
        {
            DataService.Stop();
            HttpClient.DefaultProxy = _proxy;
            Web.Dispose();
        }
    }
}
