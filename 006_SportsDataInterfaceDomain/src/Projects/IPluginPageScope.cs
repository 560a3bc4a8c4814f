/*
 * Plugin feature that contributes a page scope object.
 */
using SportsDataInterface.Domain.Plugins;

namespace SportsDataInterface.Domain.Projects
{
    public interface IPluginPageScope : IPluginFeature
    {
        PageScope_Placeholder PageScope { get; }
    }
}
