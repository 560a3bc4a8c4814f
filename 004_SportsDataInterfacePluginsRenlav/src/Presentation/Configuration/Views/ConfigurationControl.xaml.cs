namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Configuration.Views
{
    using System.Windows.Controls;
    using SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration;

    public partial class ConfigurationControl : UserControl
    {
        public ConfigurationControl(RenlavanMlbSettingsManager settingsManager)
        {
            this.InitializeComponent();
            // The view model only holds the settings manager; the XAML binds the key and key type through it.
            this.DataContext = new ViewModels.ConfigurationViewModel(settingsManager);
        }
    }
}
