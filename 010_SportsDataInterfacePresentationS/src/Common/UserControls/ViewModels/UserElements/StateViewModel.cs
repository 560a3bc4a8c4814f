/*
 * Base for element views that reload from their state: each Updated event of the state runs the
 * subclass's Load through RunOnUiThread, and PerformRelease removes that handler before the base
 * release.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Presentation.Common.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements
{
    /// <summary>
    /// Live view of a user element that re-reads its state whenever the state reports an update.
    /// </summary>
    public abstract class StateViewModel<TState, TProperties> : BaseUserElementViewModel<TState, TProperties>
        where TState : UserElementState
        where TProperties : UserElementProperties
    {
        protected StateViewModel(UserElement userElement) : base(userElement)
        {
            State.Updated += State_Updated;
        }

        private void State_Updated(object sender, System.EventArgs e) => RunOnUiThread(Load);

        /// <summary>
        /// This base constructor does not call Load; each subclass calls it at the end of its own
        /// constructor.
        /// </summary>
        protected abstract void Load();

        protected override void PerformRelease()
        {
            State.Updated -= State_Updated;
            base.PerformRelease();
        }
    }
}
