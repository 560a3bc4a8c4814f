/*
 * Presents the plugin's configuration page to the host as both a plugin feature and a
 * configuration page, with a ConfigurationControl built around the given settings manager as its
 * view.
 */
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Configuration.Views;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Plugins.RenlavanReports.FeatureSet.Configuration
{
    public class ConfigurationFeature : IPluginConfigurationPage, IPluginFeature
    {
        public ConfigurationFeature(IRenlavanReportsSettingsManager settingsManager)
        {
            // Built once here, so every read of Control returns this same view.
            Control = new ConfigurationControl(settingsManager);
        }

        public string Name => "Renlavan Reports";

        public object Control { get; }

        public string ProviderName => "Renlavan Reports Plugin";
    }
}
