/*
 * Registers the plugin's configuration page, building its view once from the settings manager and
 * exposing it as an untyped control.
 */
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanMlb.Presentation.Configuration.Views;
using SportsDataInterface.Presentation.Common.Interfaces;
namespace SportsDataInterface.Plugins.RenlavanMlb.FeatureSet.Configuration
{
    public class ConfigurationFeature : IPluginConfigurationPage, IPluginFeature
    {
        public ConfigurationFeature(RenlavanMlbSettingsManager settingsManager)
        {
            // The control is created once in the constructor, and that same instance is returned
            // on every later read of Control.
            Control = new ConfigurationControl(settingsManager);
        }
        #region Implementation of IPluginFeature
        public string Name => "Renlavan MLB";
        #endregion
        #region Implementation of IPluginConfigurationPage
        public object Control { get; }

        public string ProviderName => "Renlavan Mlb Plugin";

        #endregion
    }
}
