/*
 * Loads its XAML, then creates a fresh ProjectsViewModel as DataContext, so each instance of this
 * control has its own view model.
 */
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Common.Views.Configuration
{
    public partial class ProjectsControl : UserControl
    {
        public ProjectsControl()
        {
            InitializeComponent();

            DataContext = new ProjectsViewModel();
        }
    }
}
