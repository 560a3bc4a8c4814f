/*
 * Holds what the configuration view binds to: a fixed list of three API key types to choose from,
 * an NGSS endpoint collection that starts empty, and the settings manager passed in by the view.
 */
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Presentation.Common.ViewModels;
using System.Collections.ObjectModel;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Configuration.ViewModels
{
    public class ConfigurationViewModel : ViewModelBase
    {
        public ObservableCollection<string> RenlavanNbaApiKeyTypes { get; } = new ObservableCollection<string>();
        public ObservableCollection<NgssEndPointConfiguration> NgssEndPoints { get; } = new ObservableCollection<NgssEndPointConfiguration>();

        public ConfigurationViewModel(RenlavanNbaSettingsManager settingsManager)
        {
            // Added in this order, so a list bound to RenlavanNbaApiKeyTypes shows production
            // first, then trial, then simulation.
            RenlavanNbaApiKeyTypes.Add("production");
            RenlavanNbaApiKeyTypes.Add("trial");
            RenlavanNbaApiKeyTypes.Add("simulation");

            SettingsManager = settingsManager;
        }

        public RenlavanNbaSettingsManager SettingsManager { get; }
    }
}
