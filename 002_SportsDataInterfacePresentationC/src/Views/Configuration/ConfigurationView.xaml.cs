/*
 * Loads its XAML, then creates a fresh ConfigurationViewModel as DataContext, so each instance of
 * this view gets its own view model.
 */
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Common.Views.Configuration
{
    public partial class ConfigurationView : UserControl
    {
        public ConfigurationView()
        {
            InitializeComponent();

            DataContext = new ConfigurationViewModel();
        }
    }
}
