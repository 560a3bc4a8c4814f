/*
 * Holds the report plugin's settings manager as a read-only property so the configuration view can
 * bind to it; the constructor keeps the manager it is given.
 */
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Configuration.ViewModels
{
    public class ConfigurationViewModel : ViewModelBase
    {
        public IRenlavanReportsSettingsManager SettingsManager { get; }

        public ConfigurationViewModel(IRenlavanReportsSettingsManager settingsManager)
        {
            SettingsManager = settingsManager;
        }
    }
}
