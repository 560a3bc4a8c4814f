/*
 * Plugin feature that exposes an injected page service, together with a fixed feature name and
 * provider name.
 */
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.PageServices;

namespace SportsDataInterface.Plugins.RenlavanMlb.FeatureSet.Services
{
    public class RenlavanMlbPageServiceFeature : IPluginPageService, IPluginFeature
    {
        public RenlavanMlbPageServiceFeature(IPageService pageService)
        {
            // The page service is kept as given and exposed unchanged through PageService.
            PageService = pageService;
        }

        #region Implementation of IPluginFeature
        public string Name => "Renlavan MLB Page Service";
        #endregion
        #region Implementation of IPluginPageService
        public IPageService PageService { get; }
        public string ProviderName => "Renlavan Mlb Plugin";

        #endregion
    }
}
