/*
 * Plugin feature that passes on an injected data service under a fixed feature name and provider
 * name.
 */
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Services;

namespace SportsDataInterface.Plugins.RenlavanMlb.FeatureSet.Services
{
    public class RenlavanMlbDataServiceFeature : IPluginDataService, IPluginFeature
    {
        public RenlavanMlbDataServiceFeature(IDataService dataService)
        {
            // The service is stored as given; nothing here checks it for null.
            DataService = dataService;
        }
        #region Implementation of IPluginFeature
        public string Name => "Renlavan MLB Data Service";
        public string ProviderName => "Renlavan Mlb Plugin";
        #endregion
        #region Implementation of IDataService
        public IDataService DataService { get; }
        #endregion
    }
}
