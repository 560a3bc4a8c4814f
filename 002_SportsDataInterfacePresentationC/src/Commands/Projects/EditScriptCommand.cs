/*
 * Routes editing of a field's formula by field type. A custom field jumps to its script on the
 * main window's Scripts tab, while a script field opens an edit dialog and then saves the project.
 * Any other field type does nothing, and CanExecute mirrors the same split, so only those two
 * types enable the command.
 */
using System;
using System.Linq;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    /// <summary>
    /// Command used to edit a field's formula
    /// </summary>
    public class EditScriptCommand : BaseProjectCommand
    {
        private Field _field = null;
        #region Construction
        public EditScriptCommand(Field field)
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
            // Custom field: Go directly to script
            if (FieldType.CustomField == _field.Type)
            {
                var mainWindow = DependencyManager.Instance.ResolveInstance<IMainWindow>();
                if (null == mainWindow) return;
                if (string.IsNullOrEmpty(_field.CustomFieldId)) return;
                // Flattens the scripts of every script folder and takes the first whose Id matches
                // the field's CustomFieldId. If none matches, the run ends quietly.
                var script = BaseProjectCommand.ProjectContainer.ScriptFolders.SelectMany(x=>x.Scripts).FirstOrDefault(x => x.Id == _field.CustomFieldId);
                if (null == script) return;
                // The script is selected in the shared project state before the tab switch, and
                // this branch makes no save.
                BaseProjectCommand.ProjectState.SelectedScript = script;
                mainWindow.SelectTab("Scripts");
                return;
            }

            // Text/values: Custom UI for editing data
            if (FieldType.Script == _field.Type)
            {
                var projectDialogService = DependencyManager.Instance.ResolveInstance<IProjectDialogService>();
                if (null == projectDialogService) return;
                projectDialogService.EditScript(_field);
                ProjectManager.Save();
            }
        }

        /// <summary>
        /// Validate if the command can be run
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            switch (_field.Type)
            {
                case FieldType.CustomField:
                    // A custom field with no CustomFieldId is disabled, which matches the early
                    // return in Execute.
                    return !string.IsNullOrEmpty(_field.CustomFieldId);
                case FieldType.Script:
                    return true;
            }
            return false;
        }

        #endregion
    }
}
