/*
 * Pairs a report folder with one report service. This gives the folder an entry whose command adds
 * a report of that service's kind to the folder's report list. The label is built from the service
 * name, e.g. a service named Stats gives Add Report (Stats).
 */
using System.Windows.Input;

using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;

using SportsDataInterface.Presentation.Common.Commands.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels.Reports
{
    public class ReportTypeViewModel : BaseViewModel
    {
        public ReportTypeViewModel(ReportFolder model, IReportService reportService)
        {
            AddReportCommand = new AddReportCommand(model.Reports, reportService);
            Model = model;
            ReportService = reportService;
        }

        public ReportFolder Model { get; }
        public IReportService ReportService { get; }

        public string Name => ReportService.Name;
        public string AddReportCommandText => "Add Report (" + Name + ")";
        public ICommand AddReportCommand { get; }
    }
}
