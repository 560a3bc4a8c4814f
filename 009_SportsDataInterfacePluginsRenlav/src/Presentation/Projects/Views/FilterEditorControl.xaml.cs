using System.Windows.Controls;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.Views
{
    /// <summary>
    /// Interaction logic for FilterEditorControl.xaml
    /// </summary>
    public partial class FilterEditorControl : UserControl
    {
        /// <summary>
        /// No DataContext is set here, so one is inherited from the host or assigned by it.
        /// </summary>
        public FilterEditorControl()
        {
            // This call is required by the designer.
            this.InitializeComponent();
        }
    }
}
