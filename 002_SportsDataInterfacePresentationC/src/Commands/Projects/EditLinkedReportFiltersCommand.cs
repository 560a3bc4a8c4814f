/*
 * Lets the user edit the filters of one linked report through the project dialog service, then
 * saves the project. If the dialog service is missing, the command does nothing.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class EditLinkedReportFiltersCommand : BaseProjectCommand
    {
        private LinkedReport _linkedReport = null;
        #region Construction
        public EditLinkedReportFiltersCommand(LinkedReport linkedReport)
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
            if (null == projectDialogService) return;

            projectDialogService.EditLinkedReportFilters(_linkedReport);
            // The save is unconditional once the dialog has been shown, because the dialog call
            // returns nothing to test.
            ProjectManager.Save();
        }

        #endregion

    }
}
