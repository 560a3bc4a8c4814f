using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.Views
{
    /// <summary>
    /// Page properties editor; its DataContext is the page's properties.
    /// </summary>
    public partial class TeamPageEditorControl : UserControl
    {
        public TeamPageEditorControl()
        {
            InitializeComponent();
        }
    }
}
