/*
 * Builds the configuration view's state: a fixed list of three API key type names, plus the
 * settings manager it was given, exposed for the view to bind to.
 */
namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Configuration.ViewModels
{
    using System.Collections.ObjectModel;
    using SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration;
    using SportsDataInterface.Presentation.Common.ViewModels;

    public class ConfigurationViewModel : ViewModelBase
    {
        /// <summary>
        /// This class fills the list only in its constructor, in the order added there.
        /// </summary>
        public ObservableCollection<string> RenlavanMlbApiKeyTypes { get; } = new ObservableCollection<string>();

        public ConfigurationViewModel(RenlavanMlbSettingsManager settingsManager)
        {
            this.RenlavanMlbApiKeyTypes.Add("production");
            this.RenlavanMlbApiKeyTypes.Add("trial");
            this.RenlavanMlbApiKeyTypes.Add("simulation");

            this.SettingsManager = settingsManager;
        }

        public RenlavanMlbSettingsManager SettingsManager { get; }
    }
}
