/*
 * Plugs MLB support into the host. Initialize registers the project and user-element property
 * types with the plugin manager on a background task. Load builds a settings manager, a data
 * service over it and a page service over that, then selects the "mlb" baseball roster. It then
 * hands the services to the plugin manager as features and registers the data service with the
 * dependency manager. The three services live in static fields, so every instance shares them, and
 * they are null until Load runs.
 */
using System.Threading.Tasks;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Projects;
using SportsDataInterface.Domain.Sports.Baseball.UserElements;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Projects;
using SportsDataInterface.Plugins.RenlavanMlb.FeatureSet.Configuration;
using SportsDataInterface.Plugins.RenlavanMlb.FeatureSet.Services;
using SportsDataInterface.Plugins.RenlavanMlb.FeatureSet.Tabs;
using SportsDataInterface.Plugins.RenlavanMlb.Services;

namespace SportsDataInterface.Plugins.RenlavanMlb
{
    public class RenlavanMlbPlugin : IPlugin
    {
        /// <summary>
        /// Static, so all plugin instances share one set of services, and each call to Load
        /// replaces all three.
        /// </summary>
        private static RenlavanMlbDataService _dataService;
        private static RenlavanMlbPageService _pageService;
        private static RenlavanMlbSettingsManager _settingsManager;

        /// <summary>
        /// Runs RegisterTypes on a thread-pool thread through Task.Run and completes once every
        /// registration has been made; it reads none of the service fields, so it does not depend
        /// on Load.
        /// </summary>
        public async Task Initialize()
        {
            await Task.Run(() => RegisterTypes());
        }

        public async Task Load()
        {
            // Built in dependency order: the data service takes the settings manager and the page
            // service takes the data service, so swapping these lines would pass a null or stale
            // field.
            _settingsManager = new RenlavanMlbSettingsManager();
            _dataService = new RenlavanMlbDataService(_settingsManager);
            _pageService = new RenlavanMlbPageService(_dataService);

            // Awaited before RegisterTabs and RegisterServices, so the switch to the "mlb" roster
            // has finished before any feature is registered.
            await RosterManager.Instance.UseRoster<BaseballRoster>("mlb");

            // Both calls read the static fields, so they must stay after the three constructors
            // above.
            RegisterTabs();
            RegisterServices();
        }

        public string Name => "Renlavan MLB Plugin";

        /// <summary>
        /// Returns null until Load has run.
        /// </summary>
        public ISettingsManager SettingsManager => _settingsManager;

        #region Private Methods

        /// <summary>
        /// Registers type objects only, with no instances, which is why it can run before Load has
        /// built any service.
        /// </summary>
        private static void RegisterTypes()
        {
            // generic project types:
            PluginManager.Instance.RegisterType(typeof(TeamPageProperties));
            PluginManager.Instance.RegisterType(typeof(PlayerPageProperties));
            // MLB-specific project types:
            PluginManager.Instance.RegisterType(typeof(LineupsPageProperties));
            PluginManager.Instance.RegisterType(typeof(DueupsPageProperties));
            PluginManager.Instance.RegisterType(typeof(BatterVsPitcherPageProperties));
            PluginManager.Instance.RegisterType(typeof(PitchersPageProperties));
            PluginManager.Instance.RegisterType(typeof(PlayerComparisonPageProperties));
            // renlavan MLB project types:
            PluginManager.Instance.RegisterType(typeof(MlbConferenceScoreboardPageProperties));
            PluginManager.Instance.RegisterType(typeof(MlbConferenceStandingsPageProperties));
            PluginManager.Instance.RegisterType(typeof(MlbDivisionStandingsPageProperties));
            PluginManager.Instance.RegisterType(typeof(MlbLeagueScoreboardPageProperties));
            // MLB-specific userelement types:
            PluginManager.Instance.RegisterType(typeof(BaseballTeamFilterProperties));
            PluginManager.Instance.RegisterType(typeof(BaseballPlayerFilterProperties));
            PluginManager.Instance.RegisterType(typeof(BaseballHittingFilterProperties));
            PluginManager.Instance.RegisterType(typeof(BaseballPitchingFilterProperties));
            PluginManager.Instance.RegisterType(typeof(BaseballLineupsFilterProperties));
        }

        private static void RegisterTabs()
        {
            // The main tab receives the data service, and the configuration tab receives the
            // settings manager.
            PluginManager.Instance.RegisterFeature(new MainTabFeature(_dataService));
            PluginManager.Instance.RegisterFeature(new ConfigurationFeature(_settingsManager));
        }

        private void RegisterServices()
        {
            PluginManager.Instance.RegisterFeature(new RenlavanMlbDataServiceFeature(_dataService));
            PluginManager.Instance.RegisterFeature(new RenlavanMlbPageServiceFeature(_pageService));
            // Besides being wrapped as a feature, the same data service object is registered under
            // its concrete type, so resolving it yields the instance built in Load.
            DependencyManager.Instance.RegisterInstance<RenlavanMlbDataService>(_dataService);
        }

        #endregion
    }
}
