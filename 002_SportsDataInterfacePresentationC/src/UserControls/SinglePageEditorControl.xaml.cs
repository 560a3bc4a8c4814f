using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.UserControls
{
    /// <summary>
    /// Page properties editor for contexts with plain page ranges: one page number mask per range.
    /// The DataContext is the page view model of the host.
    /// </summary>
    public partial class SinglePageEditorControl : UserControl
    {
        public SinglePageEditorControl()
        {
            InitializeComponent();
        }
    }
}
