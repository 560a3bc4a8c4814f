/*
 * Dialog wrapper that hosts any user element editor. Its save command does nothing when there is
 * no editor. If validation fails, it shows the editor's message and keeps the dialog open;
 * otherwise it closes the dialog with true. The command does not call the editor's Save. ViewTitle
 * builds the heading from the element's type label.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.Commands;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class UserElementEditorViewModel : BaseDialogViewModel
    {
        BaseUserElementEditorViewModel _editorViewModel = null;
        string _errorMessage = string.Empty;
        public BaseUserElementEditorViewModel EditorViewModel
        {
            get => _editorViewModel;
            set
            {
                if(_editorViewModel != value)
                {
                    _editorViewModel = value;
                    NotifyPropertyChanged(nameof(EditorViewModel));
                }
            }
        }
        public RelayCommand SaveCommand => new RelayCommand(Save);
        private void Save(object o)
        {
            // Without an editor the command does nothing and the dialog stays open.
            if (EditorViewModel == null)
                return;
            if(!EditorViewModel.Validate(out string errorMessage))
            {
                // The message stays until a later failed validation replaces it; a successful save
                // does not clear it.
                ErrorMessage = errorMessage;
                return;
            }
            Close(true);
        }
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if(_errorMessage != value)
                {
                    _errorMessage = value;
                    NotifyPropertyChanged(nameof(ErrorMessage));
                }
            }
        }
        public string ViewTitle
        {
            get
            {
                // With no editor or element, the title is the generic "Properties".
                if (EditorViewModel == null || EditorViewModel.UserElement == null)
                    return "Properties";
                UserElementTypeDef typeDef = PageServiceManager.Instance.GetUserElementTypeDef(EditorViewModel.UserElement);
                // A type label of "Option" gives "Option Properties".
                return typeDef.Label + " Properties";
            }
        }
    }
}
