/*
 * Opens the custom field arguments dialog for the field captured at construction and then saves
 * the project. If no dialog service is registered, it returns without opening anything or saving.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class EditCustomFieldArgumentsCommand : BaseProjectCommand
    {
        private Field _field = null;

        #region Construction
        public EditCustomFieldArgumentsCommand(Field field)
        {
            _field = field;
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
            projectDialogService.EditCustomFieldArguments(_field);
            // The save runs after every shown dialog, because the dialog call returns no result to
            // test.
            ProjectManager.Save();
        }

        #endregion

    }
}
