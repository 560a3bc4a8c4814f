/*
 * One selectable colour swatch in the picker: it holds a fixed colour and a selection flag, and
 * turning the flag on hands the swatch to its owning picker, which then marks every other swatch
 * off.
 */
using SportsDataInterface.Presentation.Common.Commands;
using System.Windows.Media;
namespace SportsDataInterface.Presentation.Common.ViewModels.ColorSelector
{
    public class ColorSelectorItem : BaseViewModel
    {
        private bool _isSelected = false;
        /// <summary>
        /// Must be set before IsSelected turns true or the command runs, since both call into it;
        /// the picker sets it when it creates the item.
        /// </summary>
        internal ColorSelectorViewModel _viewModel;
        public ColorSelectorItem(Color color)
        {
            Color = color;
        }
        public Color Color { get; }
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    NotifyPropertyChanged(nameof(IsSelected));
                    // Only switching on is forwarded; switching off does not clear the picker's
                    // SelectedItem.
                    if (value)
                        _viewModel.SelectedItem = this;
                }
            }
        }
        /// <summary>
        /// The command both selects the swatch and closes the picker dialog.
        /// </summary>
        public RelayCommand SelectItemCommand => new RelayCommand(_ => _viewModel.SelectItem(this));
    }
}
