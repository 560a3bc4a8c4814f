/*
 * Wraps one column of a report result so the view can request a sort on it. The toggle goes to the
 * report service manager together with the owning report, and a column not marked sortable ignores
 * the command.
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels.Reports
{
    public class ReportResultColumnViewModel : BaseViewModel
    {
        public ReportResultColumnViewModel(Report report, ReportColumn column)
        {
            Column = column;
            Report = report;
        }

        public ReportColumn Column { get; }
        public Report Report { get; }

        public RelayCommand ToggleSortCommand => new RelayCommand(ToggleSort);

        private async void ToggleSort(object obj)
        {
            if (!Column.IsSortable)
                return;

            await ReportServiceManager.Instance.ToggleReportColumnSort(Report, Column);
        }
    }
}
