/*
 * Wraps an injected data service as a plugin data-service feature, exposing it unchanged with a
 * fixed name and the provider name shared by the plugin's other features.
 */
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Services;

namespace SportsDataInterface.Plugins.RenlavanNba.FeatureSet.DataServices
{
    public class RenlavanNbaDataServiceFeature : IPluginDataService
    {
        public RenlavanNbaDataServiceFeature(IDataService dataService)
        {
            DataService = dataService;
        }

        public IDataService DataService { get; }

        public string Name => "Renlavan NBA Data Service";

        public string ProviderName => "Renlavan Nba Plugin";
    }
}
