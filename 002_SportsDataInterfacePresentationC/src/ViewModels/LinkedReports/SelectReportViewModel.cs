/*
 * Backs a dialog for picking a report, listing each report folder's reports except those whose Id
 * is in the ignore list, and showing only folders left with at least one report. Choosing an item
 * stores its model in Report and closes the dialog with true.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.LinkedReports
{
    public class SelectReportViewModel : BaseDialogViewModel
    {
        public ViewModelCollection<ReportFolderViewModel> ReportFolders { get; } = new ViewModelCollection<ReportFolderViewModel>();

        public Report Report { get; private set; } = null;

        ReportViewModel _selectedReport = null;

        /// <summary>
        /// reportIdsToIgnore must not be null. It is enumerated again for every report, so a lazily
        /// built sequence is re-evaluated each time.
        /// </summary>
        public SelectReportViewModel(IEnumerable<string> reportIdsToIgnore)
        {
            LoadReports(reportIdsToIgnore);
        }

        void LoadReports(IEnumerable<string> reportIdsToIgnore)
        {
            var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();

            foreach (var reportFolder in projectManager.ProjectContainer.ReportFolders)
            {
                var reportFolderVm = new ReportFolderViewModel(reportFolder);

                foreach (var report in reportFolder.Reports)
                {
                    // Matches by exact string equality; e.g. ignoring "r1" hides the report with
                    // Id "r1" in every folder.
                    if (reportIdsToIgnore.Any(x => x == report.Id))    // Exclude reports by Id
                        continue;

                    reportFolderVm.Reports.Add(new ReportViewModel(report));
                }

                if (reportFolderVm.Reports.Count > 0)
                {
                    ReportFolders.Add(reportFolderVm);
                }
            }
        }

        /// <summary>
        /// A non-null item sets Report and closes the dialog as accepted; null is ignored, so
        /// Report is never cleared.
        /// </summary>
        public ReportViewModel SelectedReport
        {
            get => _selectedReport;
            set
            {
                if (value != null)
                {
                    _selectedReport = value;
                    Report = value.Model;

                    Close(true);
                }
            }
        }
    }
}
