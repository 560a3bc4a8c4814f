/*
 * Plugin entry point for the NBA, WNBA and NBDL data. Initialize registers the page and user
 * element property types with PluginManager. Load then builds a settings manager, a data service
 * and a page service, in that order, and keeps them in static fields. It then awaits the three
 * rosters and registers the tab and service features, which are handed those objects.
 * SettingsManager exposes the settings object only after Load has run.
 */
using System.Threading.Tasks;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Projects;
using SportsDataInterface.Domain.Sports.Basketball.UserElements;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Projects;
using SportsDataInterface.Plugins.RenlavanNba.FeatureSet.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.FeatureSet.DataServices;
using SportsDataInterface.Plugins.RenlavanNba.FeatureSet.PageServices;
using SportsDataInterface.Plugins.RenlavanNba.FeatureSet.Tabs;
using SportsDataInterface.Plugins.RenlavanNba.Services;

namespace SportsDataInterface.Plugins.RenlavanNba
{
    public class RenlavanNbaPlugin : IPlugin
    {
        /// <summary>
        /// These static fields are shared by every instance of the plugin and stay null until Load
        /// runs; a second Load replaces them, while features registered earlier were given the
        /// previous objects.
        /// </summary>
        private static RenlavanNbaDataService _dataService;
        private static RenlavanNbaPageService _pageService;
        private static RenlavanNbaSettingsManager _settingsManager;

        /// <summary>
        /// RegisterTypes runs on a thread-pool thread through Task.Run, and the returned task
        /// completes, or carries its exception, when that registration finishes.
        /// </summary>
        public async Task Initialize()
        {
            await Task.Run(() => RegisterTypes());
        }

        public async Task Load()
        {
            // The order matters: the data service is built from the settings manager and the page
            // service from the data service, so each object must exist before the next is created.
            _settingsManager = new RenlavanNbaSettingsManager();
            _dataService = new RenlavanNbaDataService(_settingsManager);
            _pageService = new RenlavanNbaPageService(_dataService);

            // The three league rosters are awaited one after another, so all of them are set up
            // before any feature is registered.
            await RosterManager.Instance.UseRoster<BasketballRoster>("nba");
            await RosterManager.Instance.UseRoster<BasketballRoster>("wnba");
            await RosterManager.Instance.UseRoster<BasketballRoster>("nbdl");

            // Both helpers read the static fields set just above, so they must run after those
            // objects are created and never before Load.
            RegisterTabs();
            RegisterServices();
        }

        public string Name => "Renlavan NBA Plugin";

        /// <summary>
        /// Null until Load has created the settings manager.
        /// </summary>
        public ISettingsManager SettingsManager => _settingsManager;

        #region Private Methods

        /// <summary>
        /// Reads no static fields, so unlike RegisterTabs and RegisterServices it can run before
        /// Load, as Initialize does.
        /// </summary>
        private static void RegisterTypes()
        {
            // generic project types:
            PluginManager.Instance.RegisterType(typeof(TeamPageProperties));
            PluginManager.Instance.RegisterType(typeof(PlayerPageProperties));
            // basketball-specific project types:
            PluginManager.Instance.RegisterType(typeof(GameStartersPageProperties));
            PluginManager.Instance.RegisterType(typeof(GameOnCourtPageProperties));
            PluginManager.Instance.RegisterType(typeof(ScoringRunsPageProperties));
            // renlavan NBA project types:
            PluginManager.Instance.RegisterType(typeof(NbaPlayerShotChartPageProperties));
            PluginManager.Instance.RegisterType(typeof(NbaTeamShotChartPageProperties));
            PluginManager.Instance.RegisterType(typeof(NbaGameLeadersPageProperties));
            PluginManager.Instance.RegisterType(typeof(NbaTeamLeadersPageProperties));
            PluginManager.Instance.RegisterType(typeof(NbaLeagueStandingsPageProperties));
            PluginManager.Instance.RegisterType(typeof(NbaConferenceStandingsPageProperties));
            PluginManager.Instance.RegisterType(typeof(NbaDivisionStandingsPageProperties));
            PluginManager.Instance.RegisterType(typeof(NbaLeagueScoreboardPageProperties));
            PluginManager.Instance.RegisterType(typeof(NbaConferenceScoreboardPageProperties));
            // basketball userelement types:
            PluginManager.Instance.RegisterType(typeof(BasketballTeamFilterProperties));
            PluginManager.Instance.RegisterType(typeof(BasketballPlayerFilterProperties));
            PluginManager.Instance.RegisterType(typeof(BasketballStatFilterProperties));
            PluginManager.Instance.RegisterType(typeof(BasketballLineupsFilterProperties));
            PluginManager.Instance.RegisterType(typeof(BasketballStatGridProperties));
        }

        private static void RegisterTabs()
        {
            // The main tab is given the data service and the configuration tab the settings
            // manager, both the instances created in Load.
            PluginManager.Instance.RegisterFeature(new MainTabFeature(_dataService));
            PluginManager.Instance.RegisterFeature(new ConfigurationFeature(_settingsManager));
        }

        private void RegisterServices()
        {
            PluginManager.Instance.RegisterFeature(new RenlavanNbaDataServiceFeature(_dataService));
            PluginManager.Instance.RegisterFeature(new RenlavanNbaPageServiceFeature(_pageService));
            // The same data service the features hold is also registered with DependencyManager,
            // so other code can resolve it by its concrete type RenlavanNbaDataService.
            DependencyManager.Instance.RegisterInstance<RenlavanNbaDataService>(_dataService);
        }

        #endregion
    }
}
