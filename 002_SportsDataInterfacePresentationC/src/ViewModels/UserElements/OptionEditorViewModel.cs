/*
 * Editor for an option element; it reuses the shared name and properties editing, typed to
 * OptionProperties.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class OptionEditorViewModel : BaseUserElementEditorViewModel<OptionProperties>
    {
        public OptionEditorViewModel(UserElement userElement) : base(userElement)
        {
        }
    }
}
