/*
 * Plugin feature that contributes a page service to the application.
 */
using SportsDataInterface.Domain.PageServices;

namespace SportsDataInterface.Domain.Plugins
{
    public interface IPluginPageService : IPluginFeature
    {
        IPageService PageService { get; }
    }
}
