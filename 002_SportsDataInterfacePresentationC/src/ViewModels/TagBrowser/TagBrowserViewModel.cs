/*
 * Drives the tag browser dialog for one field. It finds the page that holds the field, picks a
 * page processor by page type, builds the page-number and array-index choices, and asks the
 * processor for the root tag objects of the chosen page and index. The result becomes a tree of
 * TagObjectViewModels whose children load lazily. Selecting an object or value in the tree feeds
 * back into SelectedTagObject and SelectedTagValue here, which keep the IsSelected flags
 * consistent and compose SelectedTagPath. Changing the index or a page number clears the selection
 * and reloads the roots, and InsertTag records a value and closes the dialog.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Presentation.Common.ViewModels.TagBrowser
{
    public class TagBrowserViewModel : BaseDialogViewModel
    {
        private Page _page;
        private Field _field;
        private IPageProcessor _pageProcessor;
        /// <summary>
        /// Stays false while the constructor sets initial values, so the index and page-number
        /// change handlers do not start reloads before the explicit LoadRootTagObject call.
        /// </summary>
        private bool _loaded = false;
        /// <summary>
        /// Incremented by each LoadRootTagObject call; a load whose captured number no longer
        /// matches discards its result.
        /// </summary>
        private int _rootLoadVersion = 0;

        public ViewModelCollection<PageNumberViewModel> PageNumbers { get; } = new ViewModelCollection<PageNumberViewModel>();
        public ViewModelCollection<TagObjectViewModel> TagObjects { get; } = new ViewModelCollection<TagObjectViewModel>();
        public ViewModelCollection<TagValueViewModel> TagValues { get; } = new ViewModelCollection<TagValueViewModel>();

        private int _fieldArrayIndexValue = 0;
        private int _fieldArrayMinValue = 0;
        private int _fieldArrayMaxValue = 0;
        private int _fieldArrayIncrement = 0;
        private TagObjectViewModel _selectedTagObject = null;
        private TagValueViewModel _selectedTagValue = null;

        public TagBrowserViewModel(Field field)
        {
            TagBrowserVisible = true;
            // Precondition: the field belongs to some page of the open project, since the loaders
            // that follow read _page directly.
            _page = FindPage(field);
            _field = field;
            LoadPageProcessor();
            LoadPageNumbers();
            LoadFieldArray();
            LoadRootTagObject();
            _loaded = true;
        }


        public int FieldArrayIndexValue
        {
            get => _fieldArrayIndexValue;
            set
            {
                if (_fieldArrayIndexValue != value)
                {
                    _fieldArrayIndexValue = value;
                    NotifyPropertyChanged(nameof(FieldArrayIndexValue));

                    // After construction a new index makes the current tree stale, so the
                    // selection is dropped before the roots are fetched for the new index.
                    if(_loaded)
                    {
                        SelectedTagObject = null;
                        LoadRootTagObject();
                    }
                }
            }
        }

        public int FieldArrayMinValue
        {
            get => _fieldArrayMinValue;
            set
            {
                if (_fieldArrayMinValue != value)
                {
                    _fieldArrayMinValue = value;
                    NotifyPropertyChanged(nameof(FieldArrayMinValue));
                }
            }
        }

        public int FieldArrayMaxValue
        {
            get => _fieldArrayMaxValue;
            set
            {
                if (_fieldArrayMaxValue != value)
                {
                    _fieldArrayMaxValue = value;
                    NotifyPropertyChanged(nameof(FieldArrayMaxValue));
                }
            }
        }

        public int FieldArrayIncrement
        {
            get => _fieldArrayIncrement;
            set
            {
                if (_fieldArrayIncrement != value)
                {
                    _fieldArrayIncrement = value;
                    NotifyPropertyChanged(nameof(FieldArrayIncrement));
                }
            }
        }

        public bool FieldIsArrayEnabled => _field.IsArrayEnabled;

        public TagObjectViewModel SelectedTagObject
        {
            get => _selectedTagObject;
            set
            {
                if (_selectedTagObject != value)
                {
                    // The value is cleared first, while the old object is still selected, so
                    // UpdateSelectedTagValue clears the flags of values under the old object
                    // rather than the new one.
                    SelectedTagValue = null;
                    _selectedTagObject = value;
                    // Walks the whole loaded tree so only the chosen node is flagged. Flagging it
                    // re-enters this setter through TagObjectViewModel.IsSelected, but the
                    // equality check ends that call at once.
                    UpdateSelectedTagObject(TagObjects);
                    NotifyPropertyChanged(nameof(SelectedTagObject));
                }
            }
        }

        public TagValueViewModel SelectedTagValue
        {
            get => _selectedTagValue;
            set
            {
                if (_selectedTagValue != value)
                {
                    _selectedTagValue = value;
                    UpdateSelectedTagValue();
                    NotifyPropertyChanged(nameof(SelectedTagValue));
                    NotifyPropertyChanged(nameof(HasSelectedTagValue));
                    NotifyPropertyChanged(nameof(SelectedTagPath));
                }
            }
        }


        /// <summary>
        /// Walks up from the selected object to its root, putting each non-root name in front of
        /// the value name. The root's name is added, followed by a colon, only when the root is
        /// global. Example: value Score under Team under global root Game gives Game:Team.Score,
        /// and with a non-global root it gives Team.Score.
        /// </summary>
        public string SelectedTagPath
        {
            get
            {
                if (!HasSelectedTagValue || SelectedTagObject == null)
                {
                    return string.Empty;
                }
                else
                {
                    TagObjectViewModel tagObjVM = SelectedTagObject;
                    List<string> names = new List<string>(new[] { SelectedTagValue.Name });
                    string globalName = string.Empty;

                    while (true)
                    {
                        if (tagObjVM.Parent == null)
                        {
                            if (tagObjVM.TagObject.IsGlobal)
                            {
                                globalName = tagObjVM.Name + ":";
                            }
                            break;
                        }

                        names.Insert(0, tagObjVM.Name);
                        tagObjVM = tagObjVM.Parent;
                    }
                        
                    return globalName + String.Join(".", names);
                }
            }
        }

        public bool HasSelectedTagValue => SelectedTagValue != null;

        private void UpdateSelectedTagObject(IEnumerable<TagObjectViewModel> tagObjects)
        {
            foreach (TagObjectViewModel tagObjVM in tagObjects)
            {
                tagObjVM.IsSelected = _selectedTagObject == tagObjVM;
                UpdateSelectedTagObject(tagObjVM.TagObjects);
            }
        }

        /// <summary>
        /// Only values of the currently selected object are touched; values under other objects
        /// keep their flags.
        /// </summary>
        private void UpdateSelectedTagValue()
        {
            if (_selectedTagObject != null)
            {
                foreach (TagValueViewModel tagValueVM in _selectedTagObject.TagValues)
                {
                    tagValueVM.IsSelected = tagValueVM == _selectedTagValue;
                }
            }
        }

        private void LoadPageProcessor()
        {
            // Request and Linked pages share the request processor. Any other page type leaves
            // _pageProcessor null, so the tree stays empty and IsPageProcessorBusy reads false.
            switch (_page.Type)
            {
                case PageType.Request:
                case PageType.Linked:
                    _pageProcessor = DependencyManager.Instance.ResolveInstance<IRequestPageProcessor>();
                    break;
                case PageType.LiveInsert:
                    _pageProcessor = DependencyManager.Instance.ResolveInstance<ILiveInsertProcessor>();
                    break;
            }

            if(_pageProcessor != null)
            {
                _pageProcessor.IsBusyChanged += _pageProcessor_IsBusyChanged;
            }
        }

        /// <summary>
        /// The notification is routed through RunOnUiThread, so bindings are updated on the UI
        /// thread whichever thread raises the event.
        /// </summary>
        private void _pageProcessor_IsBusyChanged(object sender, EventArgs e) => RunOnUiThread(() =>
        {
            NotifyPropertyChanged(nameof(IsPageProcessorBusy));
        });

        public bool IsPageProcessorBusy => _pageProcessor?.IsBusy ?? false;

        private void LoadPageNumbers()
        {
            // Live insert pages get no page-number choices, so GetRootTagObjectsAsync passes a
            // null page number.
            if (_page.Type == PageType.LiveInsert)
            {
                return;
            }

            Page page = _page;
            
            // A linked page offers one fixed choice taken from its own LinkedPageNumber, but only
            // after checking that its base page exists. A number that does not parse becomes 0,
            // and this entry gets no change handler.
            if (page.Type == PageType.Linked)
            {
                page = PageServiceManager.Instance.GetLinkedBasePage(page);
                if (page == null)
                {
                    return;
                }

                if(!int.TryParse(_page.LinkedPageNumber, out int linkedPageNumber))
                {
                    linkedPageNumber = 0;
                }
                PageNumbers.Add(new PageNumberViewModel("Page", linkedPageNumber, linkedPageNumber));
            }
            else
            {
                foreach (var mask in page.Properties.PageRangeMasks)
                {
                    string pageRangeMask = mask.Mask;
                    int blockSize = page.Properties.BlockSize;
                    int minValue = page.Properties.MinimumBlockValue;
                    int maxValue = page.Properties.MaximumBlockValue;

                    // Each range mask yields one choice labelled by the mask, with bounds from the
                    // helper; a bound that does not parse as an integer becomes 0.
                    PageNumberRange range = PageNumberHelper.GetRange(pageRangeMask, blockSize, minValue, maxValue);

                    if (!int.TryParse(range.Minimum, out int min))
                    {
                        min = 0;
                    }

                    if (!int.TryParse(range.Maximum, out int max))
                    {
                        max = 0;
                    }

                    var pageNumberVM = new PageNumberViewModel(mask.Label, min, max);
                    pageNumberVM.PropertyChanged += PageNumberViewModel_PropertyChanged;
                    PageNumbers.Add(pageNumberVM);
                }
            }
            
            // The first choice is selected while _loaded is still false, so its change handler
            // returns without reloading.
            PageNumberViewModel firstPageNumber = PageNumbers.FirstOrDefault();
            if (firstPageNumber != null)
            {
                firstPageNumber.IsSelected = true;
            }
        }

        private void LoadFieldArray()
        {
            if (_field.IsArrayEnabled)
            {
                FieldArrayIncrement = _field.ArrayIncrement;
                FieldArrayMinValue = _field.ArrayStart;
                // The last array element is start plus increment times (count minus one), e.g.
                // start 2, increment 3, count 4 gives 2 + 3 * 3 = 11.
                FieldArrayMaxValue = _field.ArrayStart + (_field.ArrayIncrement * (_field.ArrayCount - 1));
                FieldArrayIndexValue = _field.ArrayStart;
            }
            else
            {
                // Without an array the index is pinned to the field's own Index, with min and max
                // both equal to it.
                FieldArrayIncrement = 1;
                FieldArrayMinValue = _field.Index;
                FieldArrayMaxValue = _field.Index;
                FieldArrayIndexValue = _field.Index;
            }
        }

        private void PageNumberViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // After construction, any property change of a page-number entry reloads the roots,
            // not only a change of its selection flag.
            if (!_loaded)
            {
                return;
            }

            SelectedTagObject = null;
            LoadRootTagObject();
        }

        private Page FindPage(Field field)
        {
            IProjectManager projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();

            // Returns the first page, across all page folders, whose field list contains this
            // field, or null when none does.
            return projectManager.ProjectContainer.PageFolders.SelectMany(x => x.Pages).FirstOrDefault(x => x.Fields.Contains(field));
        }

        /// <summary>
        /// async void, so exceptions from the fetch are not observed by any caller. Of overlapping
        /// calls, only the most recent one appends to TagObjects after the clear.
        /// </summary>
        private async void LoadRootTagObject()
        {
            // The version is taken and the list cleared before awaiting, so the view empties at
            // once and a later call can supersede this one.
            int loadVersion = ++_rootLoadVersion;
            TagObjects.Clear();

            var tagObjects = await GetRootTagObjectsAsync();

            if (loadVersion != _rootLoadVersion)
            {
                return;
            }

            if (tagObjects != null)
            {
                foreach (var tagObject in tagObjects)
                {
                    var viewModel = new TagObjectViewModel(this, 0, null, tagObject);
                    TagObjects.Add(viewModel);
                }
            }

            // Expanding and selecting the first root loads its children and, through its
            // IsSelected setter, makes it the SelectedTagObject.
            if (TagObjects.Any())
            {
                TagObjects[0].IsExpanded = true;
                TagObjects[0].IsSelected = true;
            }
        }

        public void InsertTag(TagValueViewModel tagValue)
        {
            // The value is set before closing, so SelectedTagPath reflects the inserted value when
            // the dialog closes with a true result.
            SelectedTagValue = tagValue;
            Close(true);
        }

        protected override void PerformRelease()
        {
            base.PerformRelease();
            TagBrowserVisible = false;

            foreach (var pageNumberVM in PageNumbers)
            {
                pageNumberVM.PropertyChanged -= PageNumberViewModel_PropertyChanged;
            }

            PageNumbers.Clear();
            TagObjects.Clear();
            TagValues.Clear();

            if (_pageProcessor != null)
            {
                _pageProcessor.IsBusyChanged -= _pageProcessor_IsBusyChanged;
            }
        }

        private async Task<IEnumerable<TagObject>> GetRootTagObjectsAsync()
        {
            // Holds the value of the selected page-number entry as text, or null when no entry is
            // selected.
            string pageNumber = PageNumbers.FirstOrDefault(x => x.IsSelected)?.Value.ToString();
            if (_pageProcessor == null)
            {
                return null;
            }
            return await _pageProcessor.GetRootTagObjectsAsync(_page, _field, FieldArrayIndexValue, pageNumber);
        }

        /// <summary>
        /// Static, so it is shared by all instances: each construction sets it true and each
        /// release sets it false.
        /// </summary>
        public static bool TagBrowserVisible 
        { 
            get; 
            private set;
        }
    }
}
