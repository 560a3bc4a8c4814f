/*
 * Shows the general baseball settings page, creating its own GeneralConfigurationViewModel after
 * the XAML loads, so the host supplies no view model.
 */
using System.Windows.Controls;
using SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views
{
    /// <summary>
    /// General baseball settings; its DataContext is a GeneralConfigurationViewModel.
    /// </summary>
    public partial class GeneralConfigurationControl : UserControl
    {
        public GeneralConfigurationControl()
        {
            InitializeComponent();

            DataContext = new GeneralConfigurationViewModel();
        }
    }
}
