/*
 * A command that adds a LinkedReport. The user picks the report in the project dialog, and the
 * already linked report ids are passed in so the dialog knows which ones exist.
 */
using System.Linq;
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddLinkedReportCommand : AddProjectEntityCommand<LinkedReport>
    {
        public AddLinkedReportCommand( ProjectEntityCollection<LinkedReport> container )
            : base( container, () => LinkReport( container ) ) { }

        /// <summary>
        /// If the dialog service does not resolve, or no report is chosen, this returns null and no
        /// entity is produced. Otherwise the new link stores only the chosen report's Id.
        /// </summary>
        private static LinkedReport LinkReport(IEnumerable<LinkedReport> linkedReports)
        {
            var dialogService = DependencyManager.Instance.ResolveInstance<IProjectDialogService>();
            var report = dialogService?.SelectReport(linkedReports.Select(x => x.ReportId));
            return report != null
                ? new LinkedReport {ReportId = report.Id}
                : null;
        }
    }
}
