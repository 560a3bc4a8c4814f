/*
 * View model for a single option element. Label and Text are read from the properties, and
 * IsEnabled reads and writes the live state. Changes to the state's IsEnabled are raised again on
 * the UI thread under this model's own property name; other state changes are ignored.
 * PerformRelease removes the subscription made in the constructor before the base release runs.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using System.ComponentModel;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class OptionViewModel : BaseUserElementViewModel<OptionState, OptionProperties>
    {
        public OptionViewModel(UserElement userElement) : base(userElement)
        {
            State.PropertyChanged += State_PropertyChanged;
        }
        private void State_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                switch (e.PropertyName)
                {
                    case nameof(State.IsEnabled):
                        NotifyPropertyChanged(nameof(IsEnabled));
                        break;
                }
            });
        }
        public string Label => Properties.Label;
        public string Text => Properties.Text;
        public bool IsEnabled
        {
            get => State.IsEnabled;
            set => State.IsEnabled = value;
        }
        protected override void PerformRelease()
        {
            // Removing the handler stops the state from keeping this model reachable.
            State.PropertyChanged -= State_PropertyChanged;
            base.PerformRelease();
        }
    }
}
