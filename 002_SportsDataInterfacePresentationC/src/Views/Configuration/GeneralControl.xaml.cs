/*
 * Loads its XAML, then creates a fresh GeneralViewModel as DataContext, so each instance of this
 * control has its own view model.
 */
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Common.Views.Configuration
{
    public partial class GeneralControl : UserControl
    {
        public GeneralControl()
        {
            InitializeComponent();

            DataContext = new GeneralViewModel();
        }
    }
}
