/*
 * Basketball report editor that gives the shared report editor base a basketball filter editor
 * service.
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Presentation.Common.ViewModels.Reports;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Plugins.RenlavanReports.Services;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public class NbaReportEditorViewModel : ReportEditorViewModel
    {
        public NbaReportEditorViewModel(ReportViewModel viewModel) : base(viewModel)
        {
        }

        protected override IFilterEditorService FilterEditorService
        {
            get
            {
                // Builds a new service instance on every read, so no state carries over between
                // uses.
                return new NbaFilterEditorService();
            }
        }
    }
}
