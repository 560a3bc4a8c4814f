using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views
{
    /// <summary>
    /// Page properties editor; its DataContext is the page's properties.
    /// </summary>
    public partial class ShotChartPageEditorControl : UserControl
    {
        public ShotChartPageEditorControl()
        {
            InitializeComponent();
        }
    }
}
