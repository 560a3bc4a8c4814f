/*
 * Base view model holding the user element a view or editor works on; the reference is fixed at
 * construction.
 */
using SportsDataInterface.Domain.Projects;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class BaseUserElementViewModel : BaseViewModel
    {
        public BaseUserElementViewModel(UserElement userElement)
        {
            UserElement = userElement;
        }
        public UserElement UserElement { get; }
    }
}
