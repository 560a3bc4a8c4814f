/*
 * Plugin feature that contributes a CG handler for turning requests into responses.
 */
using SportsDataInterface.Domain.CgServices;

namespace SportsDataInterface.Domain.Plugins
{
    public interface IPluginCgHandler : IPluginFeature
    {
        ICgHandler CgHandler { get; }
    }
}
