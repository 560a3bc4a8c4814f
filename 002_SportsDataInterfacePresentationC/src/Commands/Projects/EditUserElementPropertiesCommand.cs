/*
 * Opens the properties dialog for one user element and saves the project afterwards. The element
 * is fixed when the command is built, and the dialog service is resolved on each run. When the
 * service resolves to null, neither the dialog nor the save happens.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    /// <summary>
    /// Command used to edit a user element's properties.
    /// </summary>
    public class EditUserElementPropertiesCommand : BaseProjectCommand
    {
        private UserElement _userElement = null;
        #region Construction
        public EditUserElementPropertiesCommand(UserElement userElement)
        {
            _userElement = userElement;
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
            projectDialogService.EditUserElementProperties(_userElement);
            // The save follows every shown dialog, since the dialog returns no result.
            ProjectManager.Save();
        }

        #endregion

    }
}
