/*
 * Typed base that exposes the element's state and properties cast to the expected types, so a
 * mismatched element fails with a cast error at construction. Unlike the editor base, Properties
 * here is the element's live object, not a copy.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public partial class BaseUserElementViewModel<TState, TProperties> : BaseUserElementViewModel
        where TState : UserElementState
        where TProperties : UserElementProperties
    {
        public BaseUserElementViewModel(UserElement userElement) : base(userElement)
        {
            State = (TState)userElement.State;
            Properties = (TProperties)userElement.Properties;
        }

        public TState State { get; }
        public TProperties Properties { get; }
    }
}
