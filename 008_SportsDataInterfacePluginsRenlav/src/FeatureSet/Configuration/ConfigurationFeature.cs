/*
 * Registers the plugin's configuration page. The control is built once in the constructor around
 * the settings manager and returned through Control as a plain object, with fixed display and
 * provider names.
 */
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.Presentation.Configuration.Views;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Plugins.RenlavanNba.FeatureSet.Configuration
{
    public class ConfigurationFeature : IPluginConfigurationPage
    {
        public ConfigurationFeature(RenlavanNbaSettingsManager settingsManager)
        {
            Control = new ConfigurationControl(settingsManager);
        }

        public string Name => "Renlavan NBA";

        public object Control { get; }

        public string ProviderName => "Renlavan Nba Plugin";
    }
}
