/*
 * Plugin contract with a name, a settings manager, and asynchronous Initialize and Load steps.
 */
using System.Threading.Tasks;
using SportsDataInterface.Domain.Configuration;

namespace SportsDataInterface.Domain.Plugins
{
    public interface IPlugin
    {
        string Name { get; }

        ISettingsManager SettingsManager { get; }

        Task Initialize();

        Task Load();
    }
}
