using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.Views
{
    /// <summary>
    /// The page number mask of each page range of the page properties in the DataContext.
    /// </summary>
    public partial class PageRangeMasksControl : UserControl
    {
        public PageRangeMasksControl()
        {
            InitializeComponent();
        }
    }
}
