/*
 * Represents one tag object as a node in the browser's tree. Its child objects and values are
 * fetched from TagUtils only the first time the node is expanded or selected, and are kept after
 * that. Selecting a node also makes it the browser's SelectedTagObject. Each node keeps its parent
 * and depth, so the browser can walk up the tree to build a tag path.
 */
using System.Linq;

using SportsDataInterface.Domain.PageServices;

using SportsDataInterface.Presentation.Common.Commands;

namespace SportsDataInterface.Presentation.Common.ViewModels.TagBrowser
{
    public class TagObjectViewModel : BaseViewModel
    {
        private TagBrowserViewModel _tagBrowser;
        private bool _isExpanded = false;
        private bool _isSelected = false;

        public ViewModelCollection<TagObjectViewModel> TagObjects { get; } = new ViewModelCollection<TagObjectViewModel>();
        public ViewModelCollection<TagValueViewModel> TagValues { get; } = new ViewModelCollection<TagValueViewModel>();


        public TagObjectViewModel(TagBrowserViewModel tagBrowser, int level, TagObjectViewModel parent, TagObject tagObject)
        {
            Level = level;
            Parent = parent;
            TagObject = tagObject;
            _tagBrowser = tagBrowser;
        }

        /// <summary>
        /// Depth in the tree: roots built by the browser use 0, and each child is one deeper than
        /// its parent.
        /// </summary>
        public int Level { get; }
        public TagObjectViewModel Parent { get; }
        public TagObject TagObject { get; }
        public string Name => TagObject.Name;
        public string Label => TagObject.Label;

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    NotifyPropertyChanged(nameof(IsExpanded));

                    if (value)
                    {
                        LoadTagEntities();
                    }
                }
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    NotifyPropertyChanged(nameof(IsSelected));

                    // Children load before the browser is told, so the values under the browser's
                    // new selection exist when it updates their flags.
                    if (value)
                    {
                        LoadTagEntities();
                        _tagBrowser.SelectedTagObject = this;
                    }
                }
            }
        }

        public bool HasChildren => TagObjects.Any();


        /// <summary>
        /// Guards LoadTagEntities so the children are built once per node; later expands reuse
        /// them.
        /// </summary>
        private bool _loaded = false;

        private void LoadTagEntities()
        {
            if(_loaded)
            {
                return;
            }

            TagObjects.Clear();
            TagValues.Clear();

            var entities = TagUtils.GetTagEntities(TagObject);

            foreach (var entity in entities)
            {
                // Entities that are neither TagObject nor TagValue are skipped.
                TagObject tagObject = entity as TagObject;

                if (tagObject != null)
                {
                    // Children get this node as parent and share the same browser, so their
                    // selection feeds the same dialog.
                    TagObjects.Add(new TagObjectViewModel(_tagBrowser, Level + 1, this, tagObject));
                    continue;
                }

                TagValue tagValue = entity as TagValue;

                if (tagValue != null)
                {
                    TagValues.Add(new TagValueViewModel(_tagBrowser, tagValue));
                }
            }

            _loaded = true;

            // HasChildren is computed from TagObjects, so it is announced once they are filled;
            // before the first load it reads false.
            NotifyPropertyChanged(nameof(HasChildren));
        }

        public RelayCommand SelectCommand => new RelayCommand(o => _tagBrowser.SelectedTagObject = this);

        public RelayCommand ExpandCommand => new RelayCommand(o => IsExpanded = !IsExpanded);
    }
}
