/*
 * Backs a dialog for picking a custom-field script. At construction it walks each script folder in
 * the project manager's container, keeps only scripts of type CustomField, and lists the folders
 * that end up with at least one. Choosing an item stores its model in Script and closes the dialog
 * with true, so callers read Script after the dialog returns.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Presentation.Common.ViewModels.CustomFields
{
    public class SelectCustomFieldViewModel : BaseDialogViewModel
    {
        public ViewModelCollection<ScriptFolderViewModel> ScriptFolders { get; } = new ViewModelCollection<ScriptFolderViewModel>();

        public Script Script { get; private set; } = null;

        ScriptViewModel _selectedScript = null;

        public SelectCustomFieldViewModel()
        {
            LoadCustomFields();
        }

        void LoadCustomFields()
        {
            var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();

            foreach (var scriptFolder in projectManager.ProjectContainer.ScriptFolders)
            {
                var scriptFolderVm = new ScriptFolderViewModel(scriptFolder);

                foreach (var script in scriptFolder.Scripts)
                {
                    // Only user scripts can be assigned
                    if (script.Type != ScriptType.CustomField)
                        continue;

                    scriptFolderVm.Scripts.Add(new ScriptViewModel(script));
                }

                // A folder whose scripts are all of other types is left out, so no empty node
                // shows in the list.
                if (scriptFolderVm.Scripts.Count > 0)
                {
                    ScriptFolders.Add(scriptFolderVm);
                }
            }
        }

        /// <summary>
        /// Setting a non-null item records both the view model and its Script, then closes the
        /// dialog as accepted; null is ignored, so clearing the selection never resets Script.
        /// </summary>
        public ScriptViewModel SelectedScript
        {
            get => _selectedScript;
            set
            {
                if (value != null)
                {
                    _selectedScript = value;
                    Script = value.Model;

                    Close(true);
                }
            }
        }
    }
}
