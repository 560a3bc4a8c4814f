using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.CustomFields
{
    /// <summary>
    /// Dialog that edits a user-script field's arguments and keys, with the script's own defaults
    /// shown beside any overrides.
    /// </summary>
    public class EditCustomFieldArgumentsViewModel : BaseDialogViewModel
    {
        Field _field;

        List<CustomFieldArgumentValue> _arguments = new List<CustomFieldArgumentValue>();

        List<CustomFieldKeyValue> _keys = new List<CustomFieldKeyValue>();


        public EditCustomFieldArgumentsViewModel(Field field)
        {
            _field = field;

            // Both lists stay empty when the field has no resolvable user script, so HasArguments
            // and HasKeys are false.
            LoadCustomFieldArguments();
            LoadCustomFieldKeys();
        }

        void LoadCustomFieldArguments()
        {
            // Return if Script could not be resolved
            var script = GetScript();
            if (script == null)
                return;

            // Load Field arguments (if any are defined) into memory
            foreach (var scriptArg in script.ScriptArguments)
            {
                // The entries come from the script's definitions, so stored overrides whose id the
                // script no longer defines are not loaded.
                var customFieldArg = _field.CustomFieldArguments
                    .Where(x => x.Id == scriptArg.Id)
                    .FirstOrDefault();

                _arguments.Add(new CustomFieldArgumentValue(scriptArg, customFieldArg));
            }
        }

        void LoadCustomFieldKeys()
        {
            // Return if Script could not be resolved
            var script = GetScript();
            if (script == null)
                return;

            // Load Field keys (if any are defined) into memory
            foreach (var scriptKey in script.ScriptKeys)
            {
                var customFieldKey = _field.CustomFieldKeys
                    .Where(x => x.Id == scriptKey.Id)
                    .FirstOrDefault();

                _keys.Add(new CustomFieldKeyValue(scriptKey, customFieldKey));
            }
        }

        Script GetScript()
        {
            // Only UserScript fields with a script id can resolve a script.
            if (_field.Type != FieldType.CustomField || string.IsNullOrEmpty(_field.CustomFieldId))
                return null;

            var projectMgr = DependencyManager.Instance.ResolveInstance<IProjectManager>();

            var allScripts = projectMgr.ProjectContainer.ScriptFolders
                .SelectMany(p => p.Scripts);

            // Matches by id across all folders and takes the first; a script of another type with
            // the same id is skipped.
            return allScripts.FirstOrDefault(x => x.Id == _field.CustomFieldId && x.Type == ScriptType.CustomField);
        }


        // Dialog Outputs

        public IEnumerable<CustomFieldArgumentValue> Arguments => _arguments;

        public IEnumerable<CustomFieldKeyValue> Keys => _keys;

        public bool HasArguments => _arguments.Count > 0;

        public bool HasKeys => _keys.Count > 0;


        public RelayCommand SaveCommand => new RelayCommand(Save);

        public RelayCommand EditUserScriptCommand => new RelayCommand(EditUserScript);

        void EditUserScript(object obj)
        {
            // The dialog closes with false first, so nothing edited here is saved before the
            // script editor opens.
            Close(false);

            var cmd = new EditScriptCommand(_field);
            cmd.Execute(obj);
        }


        /// <summary>
        /// Sync internal CustomFieldArguments back to the Field being edited
        /// </summary>
        /// <param name="o"></param>
        void Save(object o)
        {
            // Argument <=> CustomFieldArgument Sync
            _field.CustomFieldArguments.Clear();
            // Only overridden entries are written back; entries left on default are stored as
            // nothing, so the script default applies.
            foreach (var arg in Arguments)
            {
                if (!arg.UseDefault)
                {
                    // Add any edited fields to the backing CustomFieldArguments collection attached to the Field object.
                    _field.CustomFieldArguments.Add(arg.CustomFieldArgument);
                }
            }

            // Keys <=> CustomFieldKeys Sync
            _field.CustomFieldKeys.Clear();
            // Keys follow the same rule as arguments.
            foreach (var key in Keys)
            {
                if (!key.UseDefault)
                {
                    // Add any edited fields to the backing CustomFieldKeys collection attached to the Field object.
                    _field.CustomFieldKeys.Add(key.CustomFieldKey);
                }
            }

            Close(true);
        }
    }
}
