/*
 * View model for an editable note element. Label comes from the properties, while Text and
 * IsEnabled read and write the element's live state. It listens to the state's change events and
 * raises them again under its own property names on the UI thread, so the view refreshes when the
 * state changes elsewhere. PerformRelease removes the subscription.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using System.ComponentModel;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class EditableNoteViewModel : BaseUserElementViewModel<EditableNoteState, EditableNoteProperties>
    {
        public EditableNoteViewModel(UserElement userElement) : base(userElement)
        {
            State.PropertyChanged += State_PropertyChanged;
        }
        private void State_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications go through RunOnUiThread rather than being raised on whichever thread
            // changed the state.
            RunOnUiThread(() =>
            {
                // Only Text and IsEnabled are forwarded; other state changes are ignored.
                switch (e.PropertyName)
                {
                    case nameof(State.Text):
                        NotifyPropertyChanged(nameof(Text));
                        break;
                    case nameof(State.IsEnabled):
                        NotifyPropertyChanged(nameof(IsEnabled));
                        break;
                }
            });
        }
        public string Label => Properties.Label;
        public string Text
        {
            get => State.Text;
            set => State.Text = value;
        }
        public bool IsEnabled
        {
            get => State.IsEnabled;
            set => State.IsEnabled = value;
        }
        protected override void PerformRelease()
        {
            // The state's event holds a reference to this handler, so unsubscribing keeps the
            // state from holding on to this model after release.
            State.PropertyChanged -= State_PropertyChanged;
            base.PerformRelease();
        }
    }
}
