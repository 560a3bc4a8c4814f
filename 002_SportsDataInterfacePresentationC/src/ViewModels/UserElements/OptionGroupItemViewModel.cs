/*
 * One choice inside an option group view: it wraps a domain item, shows its label and carries a
 * selection flag. Its command makes it the parent's selected item, and the parent keeps all the
 * items' flags in step.
 */
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Presentation.Common.Commands;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class OptionGroupItemViewModel : BaseViewModel
    {
        private bool _isSelected = false;
        public OptionGroupItemViewModel(OptionGroupViewModel parent, OptionGroupItem item)
        {
            Parent = parent;
            Item = item;
        }
        public OptionGroupViewModel Parent { get; }
        public OptionGroupItem Item { get; }
        public string Label => Item.Label;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Setting this flag does not notify the parent; selection goes through the command
                // or the parent's SelectedItem.
                if(_isSelected != value)
                {
                    _isSelected = value;
                    NotifyPropertyChanged(nameof(IsSelected));
                }
            }
        }
        /// <summary>
        /// Each read builds a new command.
        /// </summary>
        public RelayCommand SelectItemCommand => new RelayCommand(SelectItem);
        private void SelectItem(object obj)
        {
            Parent.SelectedItem = this;
        }
    }
}
