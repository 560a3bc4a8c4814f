/*
 * Drives a dialog in which the user picks a page context, shown as services at the top level, each
 * holding its contexts grouped by their Group value. Each nested view model keeps a reference to
 * the dialog, so its SelectCommand calls back into SelectService or SelectContext. Those calls
 * flag at most one service and at most one context across the whole tree by clearing every other
 * flag. On construction, the page's current context is preselected when it can be matched by
 * service Id and context Name. Choosing a context stores its PageContextInfo in SelectedContext
 * and closes the dialog with true.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.Commands;

namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class SelectPageContextViewModel : BaseDialogViewModel
    {
        public SelectPageContextViewModel(Domain.Projects.Page page) : base()
        {
            Page = page;
            LoadServices();
        }

        public ObservableCollection<PageContextServiceViewModel> Services { get; } = new ObservableCollection<PageContextServiceViewModel>();

        public Domain.Projects.Page Page { get; }

        public PageContextInfo SelectedContext { get; private set; }

        public void SelectService(PageContextServiceViewModel selectedService)
        {
            // Each flag is set to whether that service is the chosen one, which clears the
            // previous selection; a null argument clears them all.
            foreach (var service in Services)
                service.IsSelected = (service == selectedService);
        }

        public void SelectContext(PageContextInfoViewModel selectedContext, bool close)
        {
            foreach (var service in Services)
            {
                foreach (var context in service.Groups.SelectMany(x => x.Contexts))
                {
                    // Walks the contexts of every service, not just the selected one, so a context
                    // flagged under another service is cleared too.
                    context.IsSelected = (context == selectedContext);
                }
            }

            if (close)
            {
                // Reads back the flagged context instead of using the argument directly; when the
                // argument was null, nothing is flagged and SelectedContext becomes null.
                SelectedContext = Services.SelectMany(x => x.Groups).SelectMany(x => x.Contexts).FirstOrDefault(x => x.IsSelected)?.Context;
                Close(true);
            }
        }

        private void LoadServices()
        {
            var services = PageServiceManager.Instance.GetPageServices();
            foreach (var service in services)
            {
                Services.Add(new PageContextServiceViewModel(this, service));
            }

            // With no services, there is nothing to preselect.
            if (Services.Count == 0)
                return;

            PageContextServiceViewModel selectedService = null;
            PageContextInfoViewModel selectedContext = null;
            if (Page.Context != null)
            {
                // The service is matched by Id first, and the context is then looked up by Name
                // only within that service.
                selectedService = Services.FirstOrDefault(x => x.PageService.Id == Page.Context.ServiceId);
                if (selectedService != null)
                {
                    selectedContext = selectedService.Groups.SelectMany(x => x.Contexts).FirstOrDefault(x => x.Context.Name == Page.Context.Name);
                }
            }

            // If the page has no context or its service is gone, the first service is highlighted
            // and selectedContext stays null, so the next call clears every context flag.
            if (selectedService == null)
                selectedService = Services.FirstOrDefault();

            SelectService(selectedService);
            // Passing false keeps the dialog open while it is being constructed.
            SelectContext(selectedContext, false);
        }

        /// <summary>
        /// One page service in the dialog, holding its contexts split into groups.
        /// </summary>
        public class PageContextServiceViewModel : BaseViewModel
        {
            public PageContextServiceViewModel(SelectPageContextViewModel parent, IPageService pageService)
            {
                Parent = parent;
                PageService = pageService;
                LoadGroups();
            }

            public SelectPageContextViewModel Parent { get; }

            public ObservableCollection<PageContextGroupViewModel> Groups { get; } = new ObservableCollection<PageContextGroupViewModel>();

            public IPageService PageService { get; }

            private bool _isSelected = false;
            public bool IsSelected
            {
                get => _isSelected;
                set
                {
                    if (_isSelected != value)
                    {
                        _isSelected = value;
                        NotifyPropertyChanged(nameof(IsSelected));
                    }
                }
            }

            private void LoadGroups()
            {
                // GroupBy keeps groups in the order their keys first appear; contexts with a null
                // Group form a group of their own, separate from those with an empty string.
                var groups = PageService.GetPageContexts().GroupBy(x => x.Group);
                foreach (var group in groups)
                {
                    Groups.Add(new PageContextGroupViewModel(Parent, group.Key, group));
                }
            }

            /// <summary>
            /// A new RelayCommand is created each time this property is read.
            /// </summary>
            public RelayCommand SelectCommand => new RelayCommand(_ => Parent.SelectService(this));
        }

        public class PageContextGroupViewModel : BaseViewModel
        {
            public PageContextGroupViewModel(SelectPageContextViewModel parent, string groupName, IEnumerable<PageContextInfo> group)
            {
                Parent = parent;
                GroupName = groupName;
                // The grouping is stored as given and enumerated once by LoadContexts.
                Group = group;
                LoadContexts();
            }

            public string GroupName { get; }

            public ObservableCollection<PageContextInfoViewModel> Contexts { get; } = new ObservableCollection<PageContextInfoViewModel>();

            public IEnumerable<PageContextInfo> Group { get; }

            public SelectPageContextViewModel Parent { get; }

            /// <summary>
            /// False for groups keyed by either null or an empty string.
            /// </summary>
            public bool HasGroupName => !string.IsNullOrEmpty(GroupName);

            private void LoadContexts()
            {
                foreach (var context in Group)
                {
                    Contexts.Add(new PageContextInfoViewModel(Parent, context));
                }
            }
        }

        public class PageContextInfoViewModel : BaseViewModel
        {
            public PageContextInfoViewModel(SelectPageContextViewModel parent, PageContextInfo context)
            {
                Parent = parent;
                Context = context;
            }

            public SelectPageContextViewModel Parent { get; }

            public PageContextInfo Context { get; }

            private bool _isSelected = false;
            public bool IsSelected
            {
                get => _isSelected;
                set
                {
                    if (_isSelected != value)
                    {
                        _isSelected = value;
                        NotifyPropertyChanged(nameof(IsSelected));
                    }
                }
            }

            /// <summary>
            /// Passing true means that picking a context finishes the dialog immediately.
            /// </summary>
            public RelayCommand SelectCommand => new RelayCommand(_ => Parent.SelectContext(this, true));
        }
    }
}
