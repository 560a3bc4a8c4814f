using System.Windows;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.Views
{
    /// <summary>
    /// Interaction logic for EditFiltersView.xaml
    /// </summary>
    public partial class EditFiltersView : Window
    {
        /// <summary>
        /// DialogService sets the DataContext and Owner before showing this window modally.
        /// </summary>
        public EditFiltersView()
        {
            // This call is required by the designer.
            this.InitializeComponent();
        }
    }
}
