/*
 * Dialog model for picking one of sixteen fixed colours. The constructor fills Items in display
 * order, gives each item this model as its owner, then preselects the item whose colour equals the
 * one passed in. SelectedItem and the items' IsSelected flags are kept in step from either side,
 * so at most one item is marked. Picking through an item's command stores the selection and then
 * calls Close with true.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
namespace SportsDataInterface.Presentation.Common.ViewModels.ColorSelector
{
    public class ColorSelectorViewModel : BaseDialogViewModel
    {
        public ObservableCollection<ColorSelectorItem> Items { get; } = new ObservableCollection<ColorSelectorItem>();
        public ColorSelectorItem _selectedItem = null;
        public ColorSelectorViewModel(Color color)
        {
            // Each item gets its owner before any selection is set, because an item's IsSelected
            // setter calls back into this model.
            Items.Add(new ColorSelectorItem(Colors.Transparent) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Brown) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Red) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Salmon) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Orange) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Yellow) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.LimeGreen) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Green) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Teal) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Blue) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Purple) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Violet) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Gainsboro) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Silver) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Gray) { _viewModel = this });
            Items.Add(new ColorSelectorItem(Colors.Black) { _viewModel = this });
            // A colour that matches none of the sixteen leaves SelectedItem null and no item
            // marked.
            SelectedItem = Items.FirstOrDefault(x => x.Color == color);
        }
        public void SelectItem(ColorSelectorItem item)
        {
            SelectedItem = item;
            Close(true);
        }
        public ColorSelectorItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    NotifyPropertyChanged(nameof(SelectedItem));
                }
                // Flags are refreshed even when the value did not change. When an item switches
                // itself on, this loop leaves it on and turns the rest off, and the recursion
                // stops because an item's setter ignores an unchanged value.
                foreach (var i in Items)
                    i.IsSelected = i == _selectedItem;
            }
        }
    }
}
