/*
 * Base for plugin features: the feature's name and its provider's name.
 */
namespace SportsDataInterface.Domain.Plugins
{
    public interface IPluginFeature
    {
        string Name { get; }

        string ProviderName { get; }
    }
}
