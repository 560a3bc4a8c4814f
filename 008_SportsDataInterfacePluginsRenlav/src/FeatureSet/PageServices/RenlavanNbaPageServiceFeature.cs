/*
 * Wraps an injected page service as a plugin page-service feature, exposing it unchanged with a
 * fixed name and the provider name shared by the plugin's other features.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Plugins;

namespace SportsDataInterface.Plugins.RenlavanNba.FeatureSet.PageServices
{
    public class RenlavanNbaPageServiceFeature : IPluginPageService
    { 
        public RenlavanNbaPageServiceFeature(IPageService pageService)
        {
            PageService = pageService;
        }

        public IPageService PageService { get; }

        public string Name => "Renlavan NBA Page Service";

        public string ProviderName => "Renlavan Nba Plugin";
    }
}
