/*
 * Loads its XAML, then creates a fresh TroubleshootingViewModel as DataContext, so each instance
 * of this control gets its own view model.
 */
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Common.Views.Configuration
{
    public partial class TroubleshootingControl : UserControl
    {
        public TroubleshootingControl()
        {
            InitializeComponent();

            DataContext = new TroubleshootingViewModel();
        }
    }
}
