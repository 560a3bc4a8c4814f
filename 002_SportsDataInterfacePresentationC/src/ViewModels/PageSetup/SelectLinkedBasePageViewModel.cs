/*
 * Dialog model that lists the project's request pages grouped by folder and returns the one the
 * user picks. On construction it takes the page folders from the project manager resolved through
 * the dependency manager, wraps each request page in a nested PageViewModel, and keeps only
 * folders that end up holding at least one such page. Setting SelectedPage to a non-null page
 * stores its model in Page and calls Close with true. The nested types adapt pages and folders to
 * the folder-tree interfaces the view binds to.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.Interfaces;
namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class SelectLinkedBasePageViewModel : BaseDialogViewModel
    {
        private PageViewModel _selectedPage = null;
        public ViewModelCollection<PageFolderViewModel> PageFolders { get; } = new ViewModelCollection<PageFolderViewModel>();
        /// <summary>
        /// This is the dialog's result; it stays null unless a page was picked.
        /// </summary>
        public Page Page { get; private set; } = null;
        public SelectLinkedBasePageViewModel()
        {
            LoadPages();
        }
        void LoadPages()
        {
            IProjectManager projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
            foreach (var folder in projectManager.ProjectContainer.PageFolders)
            {
                var folderViewModel = new PageFolderViewModel(folder);
                foreach (Page page in folder.Pages)
                {
                    // Only pages of the Request type can be linked; every other page type is
                    // skipped.
                    if (page.Type != PageType.Request)
                        continue;
                    folderViewModel.Pages.Add(new PageViewModel(page));
                }
                // Folders without a request page are dropped, so the tree shows no empty folders.
                if(folderViewModel.Pages.Count > 0)
                {
                    PageFolders.Add(folderViewModel);
                }
            }
        }
        public PageViewModel SelectedPage
        {
            get => _selectedPage;
            set
            {
                // A null value is ignored, so clearing the selection in the view neither changes
                // Page nor closes the dialog. Picking the same page again still closes it.
                if (value != null)
                {
                    _selectedPage = value;
                    Page = value.Model;
                    Close(true);
                }
            }
        }
        public class PageViewModel : ProjectEntityViewModel<Page>, IFolderItem
        {
            public PageViewModel(Page page) : base(page)
            {
            }
            public string Name => Model.Name;
            /// <summary>
            /// Always false, so no page in this list shows as selected.
            /// </summary>
            public bool IsSelected => false;
        }
        public class PageFolderViewModel : ProjectEntityViewModel<PageFolder>, IFolder
        {
            public ViewModelCollection<PageViewModel> Pages { get; } = new ViewModelCollection<PageViewModel>();
            bool _isCollapsed = false;
            public PageFolderViewModel(PageFolder model) : base(model)
            {
            }
            /// <summary>
            /// Exposes the pages under the folder interface's item type.
            /// </summary>
            public System.Collections.Generic.IEnumerable<IFolderItem> Items => Pages;
            public string Name => Model.Name;
            public bool IsCollapsed { get => _isCollapsed; set { if (_isCollapsed != value) { _isCollapsed = value; NotifyPropertyChanged(nameof(IsCollapsed)); } } }
            /// <summary>
            /// Returns null, so this dialog offers no folder name editor.
            /// </summary>
            public IFolderEditor NameEditor { get => null; }
        }
    }
}
