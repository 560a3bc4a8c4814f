/*
 * Lets the user pick one script folder of the open project in a dialog. The folder list is filled
 * once at construction from the project manager's container and does not follow later changes.
 * Picking a folder through SelectedScriptFolder stores it in ScriptFolder and closes the dialog
 * with a true result.
 */
using System.Collections.ObjectModel;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels.ScriptEditor
{
    public class SelectScriptFolderViewModel : BaseDialogViewModel
    {
        private ScriptFolder _selectedScriptFolder = null;

        public ObservableCollection<ScriptFolder> ScriptFolders { get; } = new ObservableCollection<ScriptFolder>();

        public ScriptFolder ScriptFolder
        {
            get;
            private set;
        } = null;

        public SelectScriptFolderViewModel()
        {
            LoadScriptFolders();
        }

        private void LoadScriptFolders()
        {
            IProjectManager projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();

            foreach (ScriptFolder scriptFolder in projectManager.ProjectContainer.ScriptFolders)
            {
                ScriptFolders.Add(scriptFolder);
            }
        }

        public ScriptFolder SelectedScriptFolder
        {
            get => _selectedScriptFolder;
            set
            {
                // A null assignment, such as a list clearing its selection, is ignored and keeps
                // the dialog open.
                if(value != null)
                {
                    ScriptFolder = value;
                    Close(true);
                }
            }
        }
    }
}
