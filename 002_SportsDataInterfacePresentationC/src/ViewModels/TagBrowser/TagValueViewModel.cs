/*
 * Represents one tag value under a tag object in the browser, exposing its name and value. Turning
 * IsSelected on, or running SelectCommand, makes it the browser's SelectedTagValue. InsertCommand
 * hands it to the browser's InsertTag, which closes the dialog.
 */
using SportsDataInterface.Domain.PageServices;

using SportsDataInterface.Presentation.Common.Commands;

namespace SportsDataInterface.Presentation.Common.ViewModels.TagBrowser
{
    public class TagValueViewModel : BaseViewModel
    {
        private TagBrowserViewModel _tagBrowser;
        private bool _isSelected = false;


        public TagValueViewModel(TagBrowserViewModel tagBrowser, TagValue tagValue)
        {
            _tagBrowser = tagBrowser;
            TagValue = tagValue;
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if(_isSelected != value)
                {
                    _isSelected = value;
                    NotifyPropertyChanged(nameof(IsSelected));

                    // Only a true flag is passed to the browser. The flag is cleared from the
                    // browser's side, when the browser selects another value.
                    if(value)
                    {
                        _tagBrowser.SelectedTagValue = this;
                    }
                }
            }
        }

        public TagValue TagValue { get; }
        public string Name => TagValue.Name;
        public string Value => TagValue.Value;

        public RelayCommand SelectCommand => new RelayCommand(o => _tagBrowser.SelectedTagValue = this);

        public RelayCommand InsertCommand => new RelayCommand(o => _tagBrowser.InsertTag(this));
    }
}
