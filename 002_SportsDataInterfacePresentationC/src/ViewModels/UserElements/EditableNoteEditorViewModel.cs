/*
 * Editor for an editable note element; it reuses the shared name and properties editing, typed to
 * EditableNoteProperties.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class EditableNoteEditorViewModel : BaseUserElementEditorViewModel<EditableNoteProperties>
    {
        public EditableNoteEditorViewModel(UserElement userElement)
            : base(userElement)
        {
        }
    }
}
