using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views
{
    /// <summary>
    /// Page properties editor; it edits Model.Properties of the page view model in its DataContext.
    /// </summary>
    public partial class TeamLeadersPageEditorControl : UserControl
    {
        public TeamLeadersPageEditorControl()
        {
            InitializeComponent();
        }
    }
}
