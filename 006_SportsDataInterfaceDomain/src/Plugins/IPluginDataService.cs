/*
 * Plugin feature that contributes a data service to the application.
 */
using SportsDataInterface.Domain.Services;

namespace SportsDataInterface.Domain.Plugins
{
    public interface IPluginDataService : IPluginFeature
    {
        IDataService DataService { get; }
    }
}
