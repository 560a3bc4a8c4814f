/*
 * Lets the user choose the report that a linked report points at. It writes the chosen report's Id
 * into ReportId and saves the project only when a report comes back.
 */
using System.Linq;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    /// <summary>
    /// Command used to set the report from a Linked Report's property grid
    /// </summary>
    public class SelectLinkedReportCommand : BaseProjectCommand
    {
        private LinkedReport _linkedReport = null;
        #region Construction
        public SelectLinkedReportCommand(LinkedReport linkedReport)
        {
            _linkedReport = linkedReport;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Run the command
        /// </summary>
        public override void Execute(object parameter)
        {
            var projectDialogService = DependencyManager.Instance.ResolveInstance<IProjectDialogService>();
            // Passes the ReportId of each entry in this linked report's Container to the selection
            // dialog. A null service or an empty choice leaves ReportId untouched.
            var report = projectDialogService?.SelectReport(_linkedReport.Container.Select(x => x.ReportId));
            if (null != report)
            {
                _linkedReport.ReportId = report.Id;
                ProjectManager.Save();
            }
        }

        #endregion
    }
}
