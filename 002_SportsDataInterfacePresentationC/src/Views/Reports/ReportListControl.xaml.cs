using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.Reports
{
    /// <summary>
    /// Report folders and their reports; the DataContext is the ReportsViewModel of the host.
    /// </summary>
    public partial class ReportListControl : UserControl
    {
        public ReportListControl()
        {
            InitializeComponent();
        }
    }
}
