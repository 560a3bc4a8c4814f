using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Configuration.Views
{
    /// <summary>
    /// Interaction logic for ConfigurationControl.xaml
    /// </summary>
    public partial class ConfigurationControl : UserControl
    {
        /// <summary>
        /// Each control builds its own view model around the settings manager passed in by the
        /// caller.
        /// </summary>
        public ConfigurationControl(Domain.Configuration.IRenlavanReportsSettingsManager settingsManager)
        {
            // This call is required by the designer.
            this.InitializeComponent();

            // Set the data context.
            this.DataContext = new ViewModels.ConfigurationViewModel(settingsManager);
        }
    }
}
