/*
 * Presents one report in the project tree and its result view. It wraps a Report model, builds
 * remove, duplicate and move commands for it, and keeps derived state in step with three event
 * sources. ProjectState selection changes refresh IsSelected. Report-service execution events set
 * IsReportRunning and, on completion, refresh the result, the columns and the sort list on the UI
 * thread. Model property changes refresh IsEditable or Name. PerformRelease detaches the selection
 * and execution handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Interaction;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Presentation.Common.ViewModels.Reports
{
    public class ReportViewModel : ProjectEntityViewModel<Report>, IFolderItem, IDraggable
    {
        bool _isReportRunning = false;

        public ObservableCollection<ReportColumn> SortedColumns { get; } = new ObservableCollection<ReportColumn>();

        bool _isDragging = false;

        public ReportViewModel(Report model) : base(model)
        {
            RemoveReportCommand = new RemoveReportCommand(model);
            // The duplicate command gets a factory that builds a new Report from this model, for
            // adding to the model's own container.
            DuplicateReportCommand = new AddReportCommand(model.Container, () => new Report(model));
            MoveReportCommand = new MoveReportCommand(model);

            ProjectState.SelectedReportChanged += ProjectState_SelectedReportChanged;

            // The execution handlers take nothing from their event args, so every ReportViewModel
            // reacts to each started and completed run.
            ReportServiceManager.Instance.ReportExecutionStarted += ReportServiceManager_ReportExecutionStarted;
            ReportServiceManager.Instance.ReportExecutionCompleted += ReportServiceManager_ReportExecutionCompleted;

            Model.PropertyChanged += Model_PropertyChanged;

            // Fills SortedColumns from the model's stored sorting before any run has happened.
            UpdateIsSorted();
        }

        void ProjectState_SelectedReportChanged(object sender, EventArgs e) =>
            NotifyPropertyChanged(nameof(IsSelected));

        /// <summary>
        /// The flag is set through RunOnUiThread so bound views see the change on the UI thread.
        /// </summary>
        void ReportServiceManager_ReportExecutionStarted(object sender, EventArgs e) =>
            RunOnUiThread(() => IsReportRunning = true);

        /// <summary>
        /// After a run, ReportResult and ResultColumns are announced so bound views read fresh
        /// objects from the service, and the sort list is rebuilt from the model's stored sorting.
        /// </summary>
        void ReportServiceManager_ReportExecutionCompleted(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
                {
                    IsReportRunning = false;
                    NotifyPropertyChanged("ReportResult");
                    NotifyPropertyChanged(nameof(ResultColumns));
                    UpdateIsSorted();
                }
            );
        }

        /// <summary>
        /// Maps model property names to the view-model properties derived from them; any other
        /// property name is ignored.
        /// </summary>
        void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Report.AutoRefreshOnPageRead):
                    NotifyPropertyChanged(nameof(IsEditable));
                    break;
                case nameof(Report.Name):
                    NotifyPropertyChanged(nameof(Name));
                    break;
            }
        }

        /// <summary>
        /// A report that auto-refreshes on page read is not editable; e.g. AutoRefreshOnPageRead
        /// true gives IsEditable false.
        /// </summary>
        public bool IsEditable => !Model.AutoRefreshOnPageRead;

        public bool IsSorted => SortedColumns.Count > 0;

        public bool IsReportRunning
        {
            get => _isReportRunning;
            private set
            {
                if (_isReportRunning != value)
                {
                    _isReportRunning = value;
                    NotifyPropertyChanged(nameof(IsReportRunning));
                }
            }
        }

        /// <summary>
        /// Each read wraps the service's current result for this model in a new
        /// ReportResultViewModel.
        /// </summary>
        public ReportResultViewModel ReportResult
        {
            get => new ReportResultViewModel(ReportServiceManager.Instance.GetReportResult(Model));
        }

        /// <summary>
        /// The columns of the latest result, each able to toggle its sort on the report service.
        /// </summary>
        public IEnumerable<ReportResultColumnViewModel> ResultColumns =>
            ReportServiceManager.Instance.GetReportResult(Model)?.Columns.Select(x => new ReportResultColumnViewModel(Model, x));

        /// <summary>
        /// Detaches from the ProjectState and ReportServiceManager.Instance events, so a released
        /// view model stops reacting to selection and execution.
        /// </summary>
        protected override void PerformRelease()
        {
            ProjectState.SelectedReportChanged -= ProjectState_SelectedReportChanged;
            ReportServiceManager.Instance.ReportExecutionStarted -= ReportServiceManager_ReportExecutionStarted;
            ReportServiceManager.Instance.ReportExecutionCompleted -= ReportServiceManager_ReportExecutionCompleted;

            base.PerformRelease();
        }

        public string Name => Model.Name;

        /// <summary>
        /// True only when a report is selected and that report is this view model's model.
        /// </summary>
        public bool IsSelected => ProjectState.HasSelectedReport && Model == ProjectState.SelectedReport;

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

        public string ToolTip => $@"Report: {Model.Name}";

        public ICommand RemoveReportCommand { get; }

        public ICommand DuplicateReportCommand { get; }

        public ICommand MoveReportCommand { get; }

        public RelayCommand RunReportCommand => new RelayCommand(RunReport);

        public RelayCommand ClearSortingCommand => new RelayCommand(ClearSorting);

        /// <summary>
        /// The command returns to its caller at the first await; IsReportRunning and the result
        /// refresh come from the service's execution events, not from this method.
        /// </summary>
        async void RunReport(object o)
        {
            await ReportServiceManager.Instance.RunReportAsync(ReportExecutionContext.FromReport(Model));
        }

        /// <summary>
        /// SortedColumns is not rebuilt here; it changes only when UpdateIsSorted runs again, which
        /// this class does after a run completes.
        /// </summary>
        async void ClearSorting(object obj)
        {
            await ReportServiceManager.Instance.ClearColumnSorting(Model);
        }

        /// <summary>
        /// Rebuilds SortedColumns from the model's "ColumnSorting" property, using an empty
        /// ReportColumnSorting when none is stored. Entries are numbered from 0 in stored order;
        /// e.g. two stored sorts give columns 0 and 1, and IsSorted then reads true.
        /// </summary>
        void UpdateIsSorted()
        {
            SortedColumns.Clear();

            var columnSorting = Model.Properties.Get<ReportColumnSorting>("ColumnSorting", new ReportColumnSorting());

            var i = 0;
            foreach (var sort in columnSorting)
            {
                SortedColumns.Add(new ReportColumn(i++, sort.Id, sort.Name, true, true, sort.SortDirection));
            }

            NotifyPropertyChanged(nameof(IsSorted));
        }
    }
}
