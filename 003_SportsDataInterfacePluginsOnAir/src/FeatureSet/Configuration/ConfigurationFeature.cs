using System;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;
using SportsDataInterface.Plugins.OnAir.Presentation.UserControls.Views;
using SportsDataInterface.Plugins.OnAir.Services;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Plugins.OnAir.FeatureSet.Configuration
{
    /// <summary>
    /// The OnAir settings page. OnAirPlugin registers this feature off the UI thread, so the control is built on
    /// the first Control read (App reads it on the UI thread) and reused after that.
    /// </summary>
    public class ConfigurationFeature : IPluginConfigurationPage, IPluginFeature
    {
        private readonly Lazy<ConfigurationPageControl> _control;

        public ConfigurationFeature(OnAirSettingsManager settingsManager, ITokenService tokenService, IMessageService messageService, IGraphQLQueryService queryService)
        {
            _control = new Lazy<ConfigurationPageControl>(() => new ConfigurationPageControl(settingsManager, messageService, tokenService, queryService));
        }

        public string Name => "OnAir";

        public object Control => _control.Value;

        public string ProviderName => "OnAir Plugin";
    }
}
