/*
 * Presents one PageFolder as a collapsible, draggable, renamable folder in the page tree, with a
 * PageViewModel for each page in the model. Pages is re-synced from Model.Pages on every change to
 * the model's collection. The name editor's Updated event re-announces Name. The add commands all
 * write into the model's page collection, so new pages reach Pages only through that sync.
 * PerformRelease detaches both handlers and clears Pages.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Input;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Editors;
using SportsDataInterface.Presentation.Common.Extensions;
using SportsDataInterface.Presentation.Common.Interaction;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class PageFolderViewModel : ProjectEntityViewModel<PageFolder>, IFolder, IDraggable
    {
        public ViewModelCollection<PageViewModel> Pages { get; } = new ViewModelCollection<PageViewModel>();
        private ProjectEntityNameEditor _nameEditor;

        public PageFolderViewModel(PageFolder model)
            : base(model)
        {
            // The three add commands share one target collection and differ only in the PageType
            // of the page they create.
            AddRequestPageCommand = new AddPageCommand(model.Pages, PageType.Request);
            AddLinkedPageCommand = new AddPageCommand(model.Pages, PageType.Linked);
            AddLiveInsertCommand = new AddPageCommand(model.Pages, PageType.LiveInsert);
            RemovePageFolderCommand = new RemovePageFolderCommand(model);

            Model.Pages.CollectionChanged += Pages_CollectionChanged;
            // The handler fires only on later changes, so the pages that already exist are synced
            // here once.
            SyncPages();

            _nameEditor = new ProjectEntityNameEditor(model);
            _nameEditor.Updated += _nameEditor_Updated;
        }

        private void _nameEditor_Updated(object sender, EventArgs e)
        {
            NotifyPropertyChanged(nameof(Name));
        }

        private void Pages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SyncPages();
        }

        private void SyncPages()
        {
            // The lambda is the factory Sync is given for building a PageViewModel from a page
            // model.
            Pages.Sync(Model.Pages, x => new PageViewModel(x));
        }

        private bool _isCollapsed = false;
        public bool IsCollapsed
        {
            get { return _isCollapsed; }
            set
            {
                if (_isCollapsed != value)
                {
                    _isCollapsed = value;
                    NotifyPropertyChanged(nameof(IsCollapsed));
                }
            }
        }

        protected override void PerformRelease()
        {
            _nameEditor.Updated -= _nameEditor_Updated;

            Model.Pages.CollectionChanged -= Pages_CollectionChanged;

            // Runs after the CollectionChanged handler has been removed, so no later model change
            // can refill Pages.
            Pages.Clear();

            base.PerformRelease();
        }

        /// <summary>
        /// Exposes the same live Pages collection through IFolder rather than a copy.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IFolderItem> Items
        {
            get { return Pages; }
        }

        public string Name
        {
            // Reads the model directly. Binding updates depend on the name editor's Updated event
            // raising the change.
            get { return Model.Name; }
        }

        public IFolderEditor NameEditor
        {
            get { return _nameEditor; }
        }

        private bool _isDragging = false;
        public bool IsDragging
        {
            get { return _isDragging; }
            set
            {
                if (_isDragging != value)
                {
                    _isDragging = value;
                    NotifyPropertyChanged(nameof(IsDragging));
                }
            }
        }

        public string ToolTip
        {
            get { return "Page Folder: " + Model.Name; }
        }

        public ICommand AddRequestPageCommand { get; }
        public ICommand AddLinkedPageCommand { get; }
        public ICommand AddLiveInsertCommand { get; }
        public ICommand RemovePageFolderCommand { get; }
    }
}
