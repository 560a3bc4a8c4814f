using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    /// <summary>
    /// Command used to remove an item in a collection of Linked Reports
    /// </summary>
    public class RemoveLinkedReportsCommand : BaseProjectCommand
    {
        /// <summary>
        /// Reference to the collection of Linked Reports
        /// </summary>
        private ProjectEntityCollection<LinkedReport> _collection = null;

        #region Construction
        public RemoveLinkedReportsCommand(ProjectEntityCollection<LinkedReport> collection)
        {
            _collection = collection;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Run the command
        /// </summary>
        public override void Execute(object parameter)
        {
            // Without an ApplicationDialogService the collection is cleared with no prompt. With
            // one, Cancel leaves the collection and the project untouched.
            if(null != ApplicationDialogService)
            {
                var message = "Confirm clearing all reports?  This action cannot be undone.";
                message += "\n\nNOTE: This will only remove the report(s) from this page; it will not remove the report(s) entirely.";

                var dialogResult = ApplicationDialogService.ConfirmOkCancel(message, "Clear All Reports");
                if (!dialogResult) return;
            }

            // Only this page's collection is emptied; the reports themselves stay in the project.
            _collection.Clear();
            // The consistency pass runs after the clear and before the save, so the saved project
            // includes whatever it adjusts.
            ProjectConsistencyHelper.EnsureConsistency(ProjectContainer);
            ProjectManager.Save();
        }

        #endregion
    }
}
