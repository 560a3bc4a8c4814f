/*
 * Root view model of the page setup screen: it mirrors the current project's page folders as
 * PageFolderViewModels, tracks the selected page and reports whether the request page processor is
 * busy. LoadProject makes the project-specific subscriptions and UnloadProject removes them.
 * ProjectLoading triggers an unload and ProjectLoaded triggers a load, so the screen follows a
 * project switch. The selection itself is stored in ProjectState, and this class only maps it to a
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Extensions;
using SportsDataInterface.Presentation.Common.ViewModels.TagBrowser;

namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class PageSetupViewModel : ProjectViewModel
    {
        private IPageProcessor _pageProcessor;

        public ViewModelCollection<PageFolderViewModel> PageFolders { get; } = new ViewModelCollection<PageFolderViewModel>();

        public PageSetupViewModel()
        {
            // Resolved as IRequestPageProcessor but held through IPageProcessor, since only IsBusy
            // and IsBusyChanged are used.
            _pageProcessor = DependencyManager.Instance.ResolveInstance<IRequestPageProcessor>();
            _pageProcessor.IsBusyChanged += PageProcessor_IsBusyChanged;

            ProjectManager.ProjectLoading += ProjectManager_ProjectLoading;
            ProjectManager.ProjectLoaded += ProjectManager_ProjectLoaded;

            LoadProject();
        }

        private void PageProcessor_IsBusyChanged(object sender, EventArgs e)
        {
            // The notification goes through RunOnUiThread so that bound views update on the UI
            // thread.
            RunOnUiThread(() => NotifyPropertyChanged(nameof(IsPageProcessorBusy)));
        }

        private void ProjectManager_ProjectLoaded(object sender, EventArgs e)
        {
            LoadProject();
        }

        private void ProjectManager_ProjectLoading(object sender, EventArgs e)
        {
            UnloadProject();
        }

        public IEnumerable<PageContextViewModel> PageContexts
        {
            get { return PageContextViewModels.ViewModels; }
        }

        private void PageFolders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SyncPageFolders();
        }

        private void SyncPageFolders()
        {
            PageFolders.Sync(ProjectContainer.PageFolders, x => new PageFolderViewModel(x));
        }

        private void ProjectState_SelectedPageChanged(object sender, EventArgs e)
        {
            SyncSelectedPage();
        }

        private void SyncSelectedPage()
        {
            // SelectedPage and HasSelectedPage are both derived from ProjectState, so they are
            // announced together.
            NotifyPropertyChanged(nameof(SelectedPage), nameof(HasSelectedPage));
        }

        private PageViewModel GetSelectedPageViewModel()
        {
            if (!ProjectState.HasSelectedPage)
            {
                return null;
            }
            else
            {
                // Searches every folder's Pages for the view model wrapping the selected model. It
                // also returns null when that page is not present in any folder.
                return PageFolders.SelectMany(x => x.Pages).FirstOrDefault(x => x.Model == ProjectState.SelectedPage);
            }
        }

        private ICommand _addPageFolderCommand = null;
        public ICommand AddPageFolderCommand
        {
            get { return _addPageFolderCommand; }
            private set
            {
                if (_addPageFolderCommand != value)
                {
                    _addPageFolderCommand = value;
                    NotifyPropertyChanged(nameof(AddPageFolderCommand));
                }
            }
        }

        public ICommand DragAndDropCommand
        {
            // Every read of this property returns a new command instance.
            get { return new PageSetupDragAndDropCommand(); }
        }

        public bool IsPageProcessorBusy
        {
            // Reports busy only while the tag browser is hidden. A busy processor with the tag
            // browser showing yields false.
            get { return _pageProcessor.IsBusy && !TagBrowserViewModel.TagBrowserVisible; }
        }

        public PageViewModel SelectedPage
        {
            get { return GetSelectedPageViewModel(); }
            // Only ProjectState is written here. Change notifications come back through its
            // SelectedPageChanged event and SyncSelectedPage. A null value clears the selection.
            set { ProjectState.SelectedPage = value?.Model; }
        }

        /// <summary>
        /// Because of the "as" cast, a parameter that is not a PageViewModel sets SelectedPage to
        /// null and clears the selection.
        /// </summary>
        public RelayCommand SelectPageCommand => new RelayCommand(o => SelectedPage = o as PageViewModel);

        public bool HasSelectedPage => ProjectState.HasSelectedPage;

        private void LoadProject()
        {
            // The command is rebuilt for each project because it is bound to that project's
            // PageFolders collection. Its setter raises the change notification for the view.
            AddPageFolderCommand = new AddPageFolderCommand(ProjectContainer.PageFolders);
            ProjectContainer.PageFolders.CollectionChanged += PageFolders_CollectionChanged;

            ProjectState.SelectedPageChanged += ProjectState_SelectedPageChanged;

            SyncPageFolders();
        }

        /// <summary>
        /// Runs on ProjectLoading, so the handlers come off the current ProjectContainer and
        /// ProjectState before LoadProject subscribes again on ProjectLoaded.
        /// </summary>
        private void UnloadProject()
        {
            AddPageFolderCommand = null;

            ProjectContainer.PageFolders.CollectionChanged -= PageFolders_CollectionChanged;

            ProjectState.SelectedPageChanged -= ProjectState_SelectedPageChanged;

            PageFolders.Clear();
        }

        protected override void PerformRelease()
        {
            _pageProcessor.IsBusyChanged -= PageProcessor_IsBusyChanged;

            ProjectManager.ProjectLoading -= ProjectManager_ProjectLoading;
            ProjectManager.ProjectLoaded -= ProjectManager_ProjectLoaded;

            // Also removes the project-specific handlers and the folder view models when the
            // screen itself is released.
            UnloadProject();

            base.PerformRelease();
        }
    }
}
