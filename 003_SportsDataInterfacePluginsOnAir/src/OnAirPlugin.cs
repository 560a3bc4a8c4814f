/*
 * Connects the OnAir feature to the host application. Load creates one settings manager and builds
 * the token, message, GraphQL query and CG handler services on top of it. It then registers a
 * configuration feature and a CG handler feature with the shared PluginManager on a worker task.
 * Initialize only runs RegisterTypes on a worker task. Because every service is created in Load,
 * SettingsManager returns null until Load has run.
 */
using System;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;
using SportsDataInterface.Plugins.OnAir.FeatureSet.Configuration;
using SportsDataInterface.Plugins.OnAir.FeatureSet.Services;
using SportsDataInterface.Plugins.OnAir.Services;
using IPlugin = SportsDataInterface.Domain.Plugins.IPlugin;

namespace SportsDataInterface.Plugins.OnAir
{
    public class OnAirPlugin : IPlugin
    {
        private OnAirSettingsManager _settingsManager;
        private ITokenService _tokenService;
        private IMessageService _messageService;
        private IGraphQLQueryService _graphQLQueryService;
        private OnAirCgHandler _onAirCgHandler;

        public string Name => "OnAir Plugin";
        public SportsDataInterface.Domain.Configuration.ISettingsManager SettingsManager => _settingsManager;

        public async Task Initialize()
        {
            await Task.Run(() => RegisterTypes());
        }

        public async Task Load()
        {
            _settingsManager = new OnAirSettingsManager();
            _tokenService = new TokenService(_settingsManager);
            _messageService = new MessageService();
            _graphQLQueryService = new GraphQLQueryService(_tokenService);
            // The token service, the query service and the CG handler all receive this same
            // settings manager instance, so they read and update one set of login and enable
            // settings.
            _onAirCgHandler = new(_settingsManager, _graphQLQueryService);

            // Registration runs only after every service above exists, because both features are
            // built from those instances.
            await Task.Run(new Action(() =>
            {
                RegisterTabs(_settingsManager, _tokenService, _messageService, _graphQLQueryService);
                RegisterServices(_onAirCgHandler);
            }));
        }

        private static void RegisterTypes()
        {
        }

        private static void RegisterTabs(OnAirSettingsManager settingsManager, ITokenService tokenService, IMessageService messageService, IGraphQLQueryService queryService)
        {
            PluginManager.Instance.RegisterFeature(new ConfigurationFeature(settingsManager, tokenService, messageService, queryService));
        }

        private static void RegisterServices(SportsDataInterface.Domain.CgServices.ICgHandler onAirCgHandler)
        {
            PluginManager.Instance.RegisterFeature(new CgHandlerFeature(onAirCgHandler));
        }
    }
}
