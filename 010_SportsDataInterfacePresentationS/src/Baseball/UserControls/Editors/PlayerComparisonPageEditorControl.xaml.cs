using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls
{
    /// <summary>
    /// Page properties editor; its DataContext is the page's properties.
    /// </summary>
    public partial class PlayerComparisonPageEditorControl : UserControl
    {
        public PlayerComparisonPageEditorControl()
        {
            InitializeComponent();
        }
    }
}
