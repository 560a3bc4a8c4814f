/*
 * Wraps a Page model as a view model, keeping child view-model collections for its fields, linked
 * reports and user elements in step with the model's collections and turning model changes into
 * property notifications. The constructor builds the commands, subscribes to project selection,
 * page property and collection events, then syncs children and page properties once;
 * PerformRelease detaches the same handlers and clears the children. PageNumber text comes either
 * from the linked page number or from the range masks, whose change events SyncPageProperties
 * tracks. Assigning PageContext writes the service and context identity back into the model, and
 * saves the project only after construction has finished.
 */
namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    using System;
    using System.Linq;
    using System.Windows.Input;
    using SportsDataInterface.Domain;
    using SportsDataInterface.Domain.Dialogs;
    using SportsDataInterface.Domain.Managers;
    using SportsDataInterface.Domain.PageServices;
    using SportsDataInterface.Domain.Projects;
    using SportsDataInterface.Domain.Projects.Collections;
    using SportsDataInterface.Domain.Projects.Enums;
    using SportsDataInterface.Presentation.Common.Commands;
    using SportsDataInterface.Presentation.Common.Commands.Projects;
    using SportsDataInterface.Presentation.Common.Extensions;
    using SportsDataInterface.Presentation.Common.Interaction;
    using SportsDataInterface.Presentation.Common.Interfaces;

    public class PageViewModel : ProjectEntityViewModel<Page>, IFolderItem, IDraggable
    {
        #region [====== Fields ======]

        public ViewModelCollection<FieldViewModel> Fields { get; } = new ViewModelCollection<FieldViewModel>();
        public ViewModelCollection<LinkedReportViewModel> LinkedReports { get; } = new ViewModelCollection<LinkedReportViewModel>();
        public ViewModelCollection<UserElementViewModel> UserElements { get; } = new ViewModelCollection<UserElementViewModel>();

        #endregion [====== Fields ======]

        #region [====== Constructor ======]

        public PageViewModel(Page model) : base(model)
        {
            // Picks the first context view model whose service id and context name both match the
            // model's, or null if none does; assigning through the setter rewrites the model's
            // three context fields from the match, and with no match the null-to-null assignment
            // returns early and leaves the model untouched. No save happens here because
            // _pageContextLoaded is still false.
            PageContext = PageContextViewModels.ViewModels.Where(x => x.Service.Id == model.Context.ServiceId).Where(x => x.Context.Name == model.Context.Name).FirstOrDefault();
            AddFieldCommand = new AddFieldCommand(model.Fields);
            AddLinkedReportCommand = new AddLinkedReportCommand(model.LinkedReports);
            AddUserElementCommand = new AddUserElementCommand(model.UserElements);
            RemovePageCommand = new RemovePageCommand(model);
            // The factory runs on each execution, so every duplicate is a fresh Page built by
            // passing this model to the Page constructor, added to the same container.
            DuplicatePageCommand = new AddPageCommand(model.Container, () => new Page(model));
            MovePageCommand = new MovePageCommand(model);
            RemoveLinkedReportsCommand = new RemoveLinkedReportsCommand(model.LinkedReports);
            SelectLinkedBasePageCommand = new SelectLinkedBasePageCommand(model);


            // Each handler attached here is detached in PerformRelease; an event subscription
            // keeps this view model referenced by the publisher, so a handler added here without a
            // matching removal there would outlive the release.
            ProjectState.SelectedPageChanged += ProjectState_SelectedPageChanged;
            Model.PropertyChanged += Page_PropertyChanged;
            Model.Fields.CollectionChanged += Fields_CollectionChanged;
            Model.LinkedReports.CollectionChanged += LinkedReports_CollectionChanged;
            Model.UserElements.CollectionChanged += UserElements_CollectionChanged;

            // Initial sync, since the collection handlers only react to later changes.
            SyncFields();
            SyncLinkedReports();
            SyncUserElements();
            SyncPageProperties();
            _pageContextLoaded = true;
        }

        /// <summary>
        /// Every page view model subscribes, so one selection change makes all of them re-raise
        /// IsSelected.
        /// </summary>
        private void ProjectState_SelectedPageChanged(object sender, EventArgs e)
        {
            NotifyPropertyChanged(nameof(IsSelected));
        }

        #endregion [====== Constructor ======]

        #region [====== Sync Children ======]

        private void SyncFields()
        {
            // Brings Fields in line with Model.Fields, using the lambda to wrap model items into
            // new FieldViewModel instances.
            Fields.Sync(Model.Fields, (x) => new FieldViewModel(x));
        }

        /// <summary>
        /// Any change action, whether add, remove, move or reset, leads to the same full resync.
        /// </summary>
        private void Fields_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SyncFields();
        }

        private void SyncLinkedReports()
        {
            LinkedReports.Sync(Model.LinkedReports, (x) => new LinkedReportViewModel(x));
            // HasLinkedReports is computed from Count, so it is announced only after the sync has
            // changed the collection.
            NotifyPropertyChanged(nameof(HasLinkedReports));
        }

        private void LinkedReports_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SyncLinkedReports();
        }

        private void SyncUserElements()
        {
            UserElements.Sync(Model.UserElements, (x) => new UserElementViewModel(x));
            NotifyPropertyChanged(nameof(HasUserElements));
        }

        private void UserElements_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SyncUserElements();
        }

        #endregion [====== Sync Children ======]

        #region [====== Model Events ======]

        /// <summary>
        /// Maps model property names to the view model properties derived from them; any other
        /// property name is ignored.
        /// </summary>
        private void Page_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Page.LinkedBasePageId):
                    NotifyPropertyChanged(nameof(LinkedBasePage));
                    break;

                case nameof(Page.LinkedPageNumber):
                    NotifyPropertyChanged(nameof(PageNumber));
                    break;

                case nameof(Page.Name):
                    NotifyPropertyChanged(nameof(Name));
                    break;

                // The Properties object itself was replaced, so mask handlers move to the new
                // object and the page number text is refreshed.
                case nameof(Page.Properties):
                    SyncPageProperties();
                    NotifyPropertyChanged(nameof(PageNumber));
                    break;
            }
        }

        /// <summary>
        /// Remembers which PageProperties has handlers on its masks, so they can still be removed
        /// after Model.Properties points elsewhere.
        /// </summary>
        private PageProperties _pageProperties = null;
        /// <summary>
        /// Detaches from the previously tracked masks first, then attaches to the masks of the
        /// current Properties; a null on either side skips that half.
        /// </summary>
        private void SyncPageProperties()
        {
            if (_pageProperties != null)
            {
                foreach (var mask in _pageProperties.PageRangeMasks)
                {
                    mask.PropertyChanged -= PageRangeMask_PropertyChanged;
                }
            }

            _pageProperties = Model.Properties;

            if (_pageProperties != null)
            {
                foreach (var mask in _pageProperties.PageRangeMasks)
                {
                    mask.PropertyChanged += PageRangeMask_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Whatever property of a mask changed, the joined page number text may differ, so
        /// PageNumber is re-announced.
        /// </summary>
        private void PageRangeMask_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(nameof(PageNumber));
        }

        #endregion [====== Model Events ======]

        #region [====== Properties ======]

        /// <summary>
        /// Evaluated through the page service singleton on every access, not cached.
        /// </summary>
        public Page LinkedBasePage => PageServiceManager.Instance.GetLinkedBasePage(Model);

        public string PageNumber
        {
            get
            {
                // Linked pages show LinkedPageNumber regardless of range masks. Otherwise masks
                // "1-10" and "20" give "1-10 / 20", and no properties or an empty mask list give
                // an empty string.
                if (IsLinkedPage)
                {
                    return Model.LinkedPageNumber;

                }
                else if (_pageProperties == null)
                {
                    return string.Empty;

                }
                else
                {
                    return string.Join(" / ", _pageProperties.PageRangeMasks.Select(x => x.Mask));

                }
            }
        }

        public bool HasLinkedReports => LinkedReports.Count > 0;

        private PageContextViewModel _pageContext = null;
        public PageContextViewModel PageContext
        {
            get => _pageContext;
            set
            {
                // The reference check keeps a repeated assignment from rewriting the model and
                // saving again.
                if (ReferenceEquals(_pageContext, value))
                    return;

                _pageContext = value;
                NotifyPropertyChanged();

                // Clearing the context empties all three model context fields instead of leaving
                // stale identifiers.
                if (_pageContext == null)
                {
                    Model.Context.ServiceId = string.Empty;
                    Model.Context.ServiceName = string.Empty;
                    Model.Context.Name = string.Empty;
                }
                else
                {
                    Model.Context.ServiceId = _pageContext.Service.Id;
                    Model.Context.ServiceName = _pageContext.Service.Name;
                    Model.Context.Name = _pageContext.Context.Name;
                }

                // Skips the save while the constructor assigns the initial context.
                if (_pageContextLoaded)
                {
                    ProjectManager.Save();
                }
            }
        }
        /// <summary>
        /// Becomes true only as the constructor's last step.
        /// </summary>
        private bool _pageContextLoaded = false;

        public bool IsRequestPage => Model.Type == PageType.Request;

        public bool IsLinkedPage => Model.Type == PageType.Linked;

        public bool IsLiveInsert => Model.Type == PageType.LiveInsert;

        public bool HasUserElements => UserElements.Count > 0;
        #endregion [====== Properties ======]

        #region [====== Release ======]

        /// <summary>
        /// Mask handlers are removed before _pageProperties is nulled, then model and state
        /// handlers are removed, children cleared, and the base release runs last.
        /// </summary>
        protected override void PerformRelease()
        {
            if (_pageProperties != null)
            {
                foreach (var mask in _pageProperties.PageRangeMasks)
                {
                    mask.PropertyChanged -= PageRangeMask_PropertyChanged;
                }
                _pageProperties = null;
            }

            ProjectState.SelectedPageChanged -= ProjectState_SelectedPageChanged;
            Model.PropertyChanged -= Page_PropertyChanged;
            Model.Fields.CollectionChanged -= Fields_CollectionChanged;
            Model.LinkedReports.CollectionChanged -= LinkedReports_CollectionChanged;
            Model.UserElements.CollectionChanged -= UserElements_CollectionChanged;

            Fields.Clear();
            LinkedReports.Clear();
            UserElements.Clear();

            base.PerformRelease();
        }

        #endregion [====== Release ======]

        #region [====== IFolderItem ======]

        public string Name => Model.Name;

        /// <summary>
        /// Requires an active selection and the very same Page instance; a different page with an
        /// equal name does not count.
        /// </summary>
        public bool IsSelected => ProjectState.HasSelectedPage && ReferenceEquals(ProjectState.SelectedPage, Model);

        #endregion [====== IFolderItem ======]

        #region [====== IDraggable ======]

        private bool _isDragging = false;

        public bool IsDragging
        {
            get => _isDragging;
            set
            {
                // Equal values return early so no change notification is raised.
                if (_isDragging == value)
                    return;

                _isDragging = value;
                NotifyPropertyChanged();
            }
        }

        public string ToolTip => "Page: " + Model.Name;
        #endregion[====== IDraggable ======]

        #region [====== Property Commands ======]

        /// <summary>
        /// Each read of these properties creates a new RelayCommand, unlike the get-only commands
        /// built once in the constructor.
        /// </summary>
        public RelayCommand SelectPageContextCommand => new RelayCommand(SelectPageContext);

        public RelayCommand RunLinkedPageTestCommand => new RelayCommand(RunLinkedPageTest);

        public RelayCommand EditLinkedBasePageCommand => new RelayCommand(EditLinkedBasePage);

        #endregion [====== Property Commands ======]

        #region [====== Command Actions ======]

        /// <summary>
        /// Resolves the page test service, shows its console, hands it the linked page number and
        /// runs the test against this page.
        /// </summary>
        private async void RunLinkedPageTest(object obj)
        {
            var service = DependencyManager.Instance.ResolveInstance<IPageTestService>();
            service.IsConsoleVisible = true;
            service.PageNumber = Model.LinkedPageNumber;
            await service.RunTestAsync(Model);
        }

        private void EditLinkedBasePage(object obj)
        {
            // LinkedBasePage is looked up again for the assignment, giving a second service call.
            if (LinkedBasePage != null)
            {
                ProjectState.SelectedPage = LinkedBasePage;
            }
        }

        private void SelectPageContext(object o)
        {
            var dialogs = DependencyManager.Instance.ResolveInstance<IProjectDialogService>();
            // The conditional call yields null when no dialog service is resolved; a null result
            // from either cause leaves the context unchanged.
            var context = dialogs?.SelectPageContext(this.Model);

            if (context != null)
            {
                // Goes through the PageContext setter, so the model's context fields are rewritten
                // and the project is saved.
                this.PageContext = PageContextViewModels.GetViewModel(context);
            }
        }
        #endregion [====== Command Actions ======]


        #region [====== Commands ======]

        /// <summary>
        /// These commands are created in the constructor, bound to this page or its collections.
        /// </summary>
        public ICommand AddFieldCommand { get; }
        public ICommand AddLinkedReportCommand { get; }
        public ICommand AddUserElementCommand { get; }
        public ICommand RemovePageCommand { get; }
        public ICommand RemoveLinkedReportsCommand { get; }
        public ICommand DuplicatePageCommand { get; }
        public ICommand MovePageCommand { get; }
        public ICommand SelectLinkedBasePageCommand { get; }

        #endregion [====== Commands ======]
    }
}
