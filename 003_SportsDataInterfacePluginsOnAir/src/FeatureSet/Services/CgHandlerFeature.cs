using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Plugins;

namespace SportsDataInterface.Plugins.OnAir.FeatureSet.Services
{
    /// <summary>
    /// Exposes the supplied CG handler to the host under this plugin's provider name.
    /// </summary>
    public class CgHandlerFeature : IPluginCgHandler
    {
        public CgHandlerFeature(ICgHandler cgHandler)
        {
            CgHandler = cgHandler;
        }

        public ICgHandler CgHandler { get; }

        public string Name => "OnAir CG Handler";

        public string ProviderName => "OnAir Plugin";
    }
}
