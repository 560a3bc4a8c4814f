using System.Windows.Controls;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels;
using SportsDataInterface.Presentation.Common.ViewModels.Reports;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.Views
{
    /// <summary>
    /// Interaction logic for NbaReportEditorControl.xaml
    /// </summary>
    public partial class NbaReportEditorControl : UserControl
    {
        /// <summary>
        /// A new NBA view model is created for each control around the given report view model.
        /// That report view model is never bound directly as the DataContext.
        /// </summary>
        public NbaReportEditorControl(ReportViewModel viewModel)
        {
            // This call is required by the designer.
            this.InitializeComponent();

            // Create the view model.
            this.DataContext = new NbaReportEditorViewModel(viewModel);
        }
    }
}
