/*
 * Backs the script editing dialog for one field. The editor document starts with the field's
 * current script, tags chosen in the tag browser are inserted into that document, and two commands
 * create new scripts of the custom-field and helper kinds. SaveCommand only closes the dialog with
 * a true result, and the edited text is held in Script.Text.
 */
using System.Windows.Input;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.Controls;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.Commands.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels.ScriptEditor
{
    public class ScriptEditorViewModel : BaseDialogViewModel
    {
        public FieldScriptAvalonDocument Script { get; } = new FieldScriptAvalonDocument();
        public ScriptEditorViewModel(Field field)
        {
            Field = field;
            Script.Text = field.Script;
            BrowseTagsCommand = new BrowseTagsCommand(field, BrowseTags, () => true);
            CreateUserScriptCommand = new CreateScriptCommand(this, ScriptType.CustomField);
            CreateHelperFunctionCommand = new CreateScriptCommand(this, ScriptType.Helper);
        }

        public Field Field { get; }

        public RelayCommand SaveCommand => new RelayCommand((_) =>
        {
            Close(true);
        });

        public ICommand CreateUserScriptCommand { get; }
        public ICommand CreateHelperFunctionCommand { get; }
        public ICommand BrowseTagsCommand { get; }

        private void BrowseTags(string tag)
        {
            Script.InsertTag(tag);
        }
    }
}
