/*
 * Stores the text in the script editor as a new script inside a folder chosen through the project
 * dialog service. Once a folder is returned, it runs the editor's save command and then adds a
 * script of the configured type with the editor's text through AddScriptCommand. It then saves the
 * project and switches the main window to the Scripts tab.
 */
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Common.ViewModels.ScriptEditor;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class CreateScriptCommand : BaseProjectCommand
    {
        private readonly ScriptEditorViewModel _viewModel;
        private readonly ScriptType _scriptType;

        public CreateScriptCommand(ScriptEditorViewModel viewModel, ScriptType scriptType)
        {
            _viewModel = viewModel;
            _scriptType = scriptType;
        }

        public override void Execute(object parameter)
        {
            var projectDialogService = DependencyManager.Instance.ResolveInstance<
                IProjectDialogService>();

            // If the dialog service is not registered or no folder comes back, nothing is saved,
            // added or selected.
            ScriptFolder scriptFolder = projectDialogService?.SelectScriptFolder();

            if (scriptFolder != null)
            {
                // The editor's own save runs before its text is copied into the new script.
                _viewModel.SaveCommand.Execute(parameter);

                var addScriptCommand = new AddScriptCommand(scriptFolder.Scripts, _scriptType, 
                    _viewModel.Script.Text);

                addScriptCommand.Execute(parameter);

                ProjectManager.Save();

                var mainWindow = DependencyManager.Instance.ResolveInstance<IMainWindow>();

                // The tab switch is skipped if no main window is registered.
                mainWindow?.SelectTab("Scripts");
            }
        }
    }
}
