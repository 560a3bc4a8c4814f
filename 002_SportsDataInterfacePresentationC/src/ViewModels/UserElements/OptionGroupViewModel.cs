/*
 * View model for an option group element. It builds one item view model per item in the properties
 * and keeps a single selected item in step with the state's SelectedIndex. On load it restores the
 * stored index when it is in range, otherwise it picks the first item. Every set of SelectedItem,
 * even to the same value, refreshes all item flags and writes the item's position back to the
 * state, or -1 when nothing is selected.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using System.Linq;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class OptionGroupViewModel : BaseUserElementViewModel<OptionGroupState, OptionGroupProperties>
    {
        public ViewModelCollection<OptionGroupItemViewModel> Items { get; } = new ViewModelCollection<OptionGroupItemViewModel>();
        private OptionGroupItemViewModel _selectedItem = null;
        public OptionGroupViewModel(UserElement userElement) : base(userElement)
        {
            LoadItems();
        }
        /// <summary>
        /// Items follows the order of Properties.Items, so the position written here points at the
        /// same domain item.
        /// </summary>
        private void UpdateSelectedIndex()
        {
            foreach (var i in Items)
                i.IsSelected = i == SelectedItem;
            if (SelectedItem != null)
                State.SelectedIndex = Items.IndexOf(SelectedItem);
            else State.SelectedIndex = -1;
        }
        private void LoadItems()
        {
            Items.Clear();
            foreach (var item in Properties.Items)
            {
                Items.Add(new OptionGroupItemViewModel(this, item));
            }
            // With 3 items, a stored index of 5 or -1 falls back to the first item. With no items,
            // SelectedItem becomes null and -1 is written.
            if (State.SelectedIndex >= 0 && State.SelectedIndex < Items.Count)
                SelectedItem = Items[State.SelectedIndex];
            else SelectedItem = Items.FirstOrDefault();
            UpdateSelectedIndex();
        }
        public OptionGroupItemViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    NotifyPropertyChanged(nameof(SelectedItem));
                }
                // This runs outside the change check, so the state's index is written again even
                // when the same item is picked.
                UpdateSelectedIndex();
            }
        }
        public OptionGroupStyle Style => Properties.Style;
        public string Label => Properties.Label;
        protected override void PerformRelease()
        {
            base.PerformRelease();
        }
    }
}
