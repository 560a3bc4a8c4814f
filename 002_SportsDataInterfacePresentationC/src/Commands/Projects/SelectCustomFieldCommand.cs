/*
 * Lets the user pick a custom field from a dialog and stores its Id as the CustomFieldId of the
 * field captured at construction, then saves the project.
 */
using System.Linq;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    /// <summary>
    /// Command used to set the CustomFieldId from a Field's properties grid
    /// </summary>
    public class SelectCustomFieldCommand : BaseProjectCommand
    {
        private Field _field = null;

        #region Construction
        public SelectCustomFieldCommand(Field field)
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
            // Null here covers both a dialog service that is not registered and a dialog that
            // returned no selection. In either case the field is left unchanged and nothing is
            // saved.
            var customField = projectDialogService?.SelectCustomField();
            if (null != customField)
            {
                _field.CustomFieldId = customField.Id;
                ProjectManager.Save();
            }
        }

        #endregion

    }
}
