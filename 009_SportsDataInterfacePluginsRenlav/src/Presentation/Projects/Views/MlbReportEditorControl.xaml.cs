using System.Windows.Controls;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels;
using SportsDataInterface.Presentation.Common.ViewModels.Reports;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.Views
{
    /// <summary>
    /// Interaction logic for MlbReportEditorControl.xaml
    /// </summary>
    public partial class MlbReportEditorControl : UserControl
    {
        /// <summary>
        /// A new MLB view model is created for each control around the given report view model.
        /// That report view model is never bound directly as the DataContext.
        /// </summary>
        public MlbReportEditorControl(ReportViewModel viewModel)
        {
            // This call is required by the designer.
            this.InitializeComponent();

            // Create the view model.
            this.DataContext = new MlbReportEditorViewModel(viewModel);
        }
    }
}
