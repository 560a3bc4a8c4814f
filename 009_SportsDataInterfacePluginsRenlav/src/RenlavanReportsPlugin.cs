/*
 * Plugin entry point for the host. Initialize does no work, and Load creates the settings manager,
 * registers a dialog service with the dependency manager, adds the MLB and NBA report services and
 * registers the configuration feature. Everything built in Load shares the one settings manager
 * instance.
 */
using System.Threading.Tasks;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.FeatureSet.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Configuration.Views;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Dialogs;
using SportsDataInterface.Plugins.RenlavanReports.Services;

namespace SportsDataInterface.Plugins.RenlavanReports
{
    public class RenlavanReportsPlugin : IPlugin
    {
        /// <summary>
        /// Null until Load runs, so SettingsManager returns null before then.
        /// </summary>
        private RenlavanReportsSettingsManager _settingsManager = null;

        public string Name => "Renlavan Reports Plugin";

        public ISettingsManager SettingsManager => _settingsManager;

        public async Task Initialize()
        {
            // Awaiting an empty Task.Run makes the method complete asynchronously without changing
            // any state.
            await Task.Run(() =>
            {
            });
        }

        public async Task Load()
        {
            await Task.Run(() =>
            {
            });

            // Created before the services and the feature are registered, because both take this
            // instance in their constructors; moving it later would hand them null.
            _settingsManager = new RenlavanReportsSettingsManager();

            DependencyManager.Instance.RegisterInstance<IDialogService>(new DialogService());

            // The runner singletons look up these services by Id when they run a report.
            RegisterReportServices();
            RegisterTabs();
        }

        private void RegisterReportServices()
        {
            ReportServiceManager.Instance.AddReportService(new RenlavanMlbReportService(_settingsManager));
            ReportServiceManager.Instance.AddReportService(new RenlavanNbaReportService(_settingsManager));
        }

        private void RegisterTabs()
        {
            PluginManager.Instance.RegisterFeature(new ConfigurationFeature(_settingsManager));
        }
    }
}
