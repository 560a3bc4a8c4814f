using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;
using SportsDataInterface.Plugins.OnAir.Presentation.UserControls.Views;
using SportsDataInterface.Plugins.OnAir.Services;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Plugins.OnAir.FeatureSet.Configuration
{
    /// <summary>
    /// The OnAir settings page; its control is built once in the constructor and reused.
    /// </summary>
    public class ConfigurationFeature : IPluginConfigurationPage, IPluginFeature
    {
        public ConfigurationFeature(OnAirSettingsManager settingsManager, ITokenService tokenService, IMessageService messageService, IGraphQLQueryService queryService)
        {
            Control = new ConfigurationPageControl(settingsManager, messageService, tokenService, queryService);
        }

        public string Name => "OnAir";

        public object Control { get; }

        public string ProviderName => "OnAir Plugin";
    }
}
