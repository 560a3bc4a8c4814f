/*
 * Code-behind that loads the XAML content first and then sets a new ConfigurationViewModel, built
 * around the given settings manager, as the data context for every binding in the control.
 */
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.Presentation.Configuration.ViewModels;
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Configuration.Views
{
    /// <summary>
    /// Interaction logic for ConfigurationControl.xaml
    /// </summary>
    public partial class ConfigurationControl : UserControl
    {
        public ConfigurationControl(RenlavanNbaSettingsManager settingsManager)
        {
            InitializeComponent();
            DataContext = new ConfigurationViewModel(settingsManager);
        }
    }
}
