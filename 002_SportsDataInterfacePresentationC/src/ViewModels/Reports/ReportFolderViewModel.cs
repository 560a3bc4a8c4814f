/*
 * Presents a report folder as a collapsible, draggable folder whose items mirror the domain
 * folder's report list. The constructor subscribes to the model's Reports change event and then
 * syncs once, so the Reports collection follows later additions and removals. It also builds one
 * ReportTypeViewModel per report service registered at that moment, and each one offers an
 * add-report command for this folder. Renames reach the view as a Name change notification through
 * the name editor's Updated event. PerformRelease detaches both handlers again.
 */
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows.Input;

using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.ReportServices;

using SportsDataInterface.Presentation.Common.Extensions;
using SportsDataInterface.Presentation.Common.Editors;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Common.Interaction;
using SportsDataInterface.Presentation.Common.Commands.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels.Reports
{
    public class ReportFolderViewModel : ProjectEntityViewModel<ReportFolder>, IFolder, IDraggable
    {
        /// <summary>
        /// Kept in a field so PerformRelease can unsubscribe from the same editor instance the
        /// constructor subscribed to.
        /// </summary>
        private ProjectEntityNameEditor _nameEditor;

        public ViewModelCollection<ReportViewModel> Reports { get; } = new ViewModelCollection<ReportViewModel>();

        public ViewModelCollection<ReportTypeViewModel> ReportTypes { get; } = new ViewModelCollection<ReportTypeViewModel>();

        private bool _isCollapsed = false;
        private bool _isDragging = false;

        public ReportFolderViewModel(ReportFolder model) : base(model)
        {
            RemoveReportFolderCommand = new RemoveReportFolderCommand(model);

            model.Reports.CollectionChanged += Reports_CollectionChanged;
            // The first sync runs after subscribing, so reports already in the model appear before
            // any change event arrives.
            SyncReports();

            // Report types are built only here, so a service registered after construction gets no
            // entry in ReportTypes.
            foreach (IReportService reportService in ReportServiceManager.Instance.ReportServices)
            {
                ReportTypes.Add(new ReportTypeViewModel(model, reportService));
            }

            _nameEditor = new ProjectEntityNameEditor(model);
            _nameEditor.Updated += _nameEditor_Updated;
        }

        private void _nameEditor_Updated(object sender, System.EventArgs e) => NotifyPropertyChanged(nameof(Name));

        private void Reports_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => SyncReports();

        private void SyncReports()
        {
            Reports.Sync(Model.Reports, x => new ReportViewModel(x));
        }

        public bool IsCollapsed
        {
            get => _isCollapsed;
            set
            {
                // Raises the change notification only on an actual flip, so assigning the current
                // value again causes no UI update.
                if(_isCollapsed != value)
                {
                    _isCollapsed = value;
                    NotifyPropertyChanged(nameof(IsCollapsed));
                }
            }
        }

        protected override void PerformRelease()
        {
            _nameEditor.Updated -= _nameEditor_Updated;
            Model.Reports.CollectionChanged -= Reports_CollectionChanged;

            // The collection is cleared after both handlers are detached, so a later model change
            // cannot refill it.
            Reports.Clear();
            base.PerformRelease();
        }

        public IEnumerable<IFolderItem> Items => Reports;

        public string Name => Model.Name;

        public IFolderEditor NameEditor => _nameEditor;

        public bool IsDragging
        {
            get => _isDragging;
            set
            {
                if (_isDragging != value)
                {
                    _isDragging = value;
                    NotifyPropertyChanged(nameof(IsDragging));
                }
            }
        }

        public string ToolTip => "Report Folder: " + Model.Name;

        public ICommand RemoveReportFolderCommand { get; }
    }
}
