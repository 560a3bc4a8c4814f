/*
 * Keeps a list of report-folder view models in step with the project's report folders across
 * project reloads. The constructor subscribes to the project manager's loading and loaded events
 * and loads the current project. Loading creates the add-folder command, subscribes to
 * folder-collection and selection changes, and syncs the list. Unloading runs on ProjectLoading
 * and at release, reverses each step and clears the list. SelectedReport maps ProjectState's
 * selected Report to the ReportViewModel that wraps it.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Extensions;
using System;
using SportsDataInterface.Presentation.Common.Interaction;
using System.Linq;
using System.Windows.Input;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Projects.Collections;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Presentation.Common.ViewModels.Reports
{
    public class ReportsViewModel : ProjectViewModel
    {
        public ViewModelCollection<ReportFolderViewModel> ReportFolders { get; } = new ViewModelCollection<ReportFolderViewModel>();

        ICommand _addReportFolderCommand = null;

        public ReportsViewModel()
        {
            ProjectManager.ProjectLoading += ProjectManager_ProjectLoading;
            ProjectManager.ProjectLoaded += ProjectManager_ProjectLoaded;

            LoadProject();
        }

        void ProjectManager_ProjectLoaded(object sender, EventArgs e)
        {
            LoadProject();
        }

        void ProjectManager_ProjectLoading(object sender, EventArgs e)
        {
            UnloadProject();
        }

        void ProjectState_SelectedReportChanged(object sender, EventArgs e) =>
            NotifyPropertyChanged(nameof(SelectedReport), nameof(HasSelectedReport));

        /// <summary>
        /// Any change to the model folder collection, whatever its kind, triggers a full Sync
        /// instead of applying the event's items.
        /// </summary>
        void ReportFolders_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) =>
            SyncReportFolders();

        /// <summary>
        /// Sync is given a factory that wraps a model ReportFolder in a new ReportFolderViewModel.
        /// </summary>
        void SyncReportFolders() =>
            ReportFolders.Sync(ProjectContainer.ReportFolders, x => new ReportFolderViewModel(x));

        /// <summary>
        /// Searches each report across the synced folders for the one wrapping the selected model.
        /// Returns null when nothing is selected or no view model wraps it yet.
        /// </summary>
        ReportViewModel GetSelectedReportViewModel()
        {
            if (!ProjectState.HasSelectedReport)
                return null;

            var reportViewModels = ReportFolders.SelectMany(x => x.Reports);

            return reportViewModels.FirstOrDefault(x => x.Model == ProjectState.SelectedReport);
        }

        public ReportViewModel SelectedReport
        {
            get => GetSelectedReportViewModel();
            // Setting null clears the selection in ProjectState. The getter re-reads ProjectState,
            // so the value read back is the view model found there.
            set => ProjectState.SelectedReport = value?.Model;
        }

        /// <summary>
        /// A parameter that is not a ReportViewModel becomes null through "as", which clears the
        /// selection.
        /// </summary>
        public RelayCommand SelectReportCommand => new RelayCommand(o => SelectedReport = o as ReportViewModel);

        public bool HasSelectedReport => ProjectState.HasSelectedReport;

        /// <summary>
        /// Runs from the constructor and after each ProjectLoaded and reads ProjectContainer
        /// afresh. UnloadProject must detach its handlers before it runs again, or they would be
        /// attached twice.
        /// </summary>
        void LoadProject()
        {
            AddReportFolderCommand = new AddReportFolderCommand(ProjectContainer.ReportFolders);
            ProjectContainer.ReportFolders.CollectionChanged += ReportFolders_CollectionChanged;
            ProjectState.SelectedReportChanged += ProjectState_SelectedReportChanged;

            SyncReportFolders();
        }

        /// <summary>
        /// Detaches from the folder collection of the current ProjectContainer, so it must run
        /// while that is still the container LoadProject attached to.
        /// </summary>
        void UnloadProject()
        {
            AddReportFolderCommand = null;
            ProjectContainer.ReportFolders.CollectionChanged -= ReportFolders_CollectionChanged;
            ProjectState.SelectedReportChanged -= ProjectState_SelectedReportChanged;

            ReportFolders.Clear();
        }

        protected override void PerformRelease()
        {
            ProjectManager.ProjectLoading -= ProjectManager_ProjectLoading;
            ProjectManager.ProjectLoaded -= ProjectManager_ProjectLoaded;
            // Release also unloads, so the collection and selection handlers are detached along
            // with the project-manager ones.
            UnloadProject();

            base.PerformRelease();
        }

        /// <summary>
        /// Replaced on each load and set to null on unload; the setter notifies only on change so
        /// bound buttons rebind.
        /// </summary>
        public ICommand AddReportFolderCommand
        {
            get => _addReportFolderCommand;
            private set
            {
                if (_addReportFolderCommand != value)
                {
                    _addReportFolderCommand = value;
                    NotifyPropertyChanged(nameof(AddReportFolderCommand));
                }
            }
        }

        public ICommand DragAndDropCommand => new ReportsDragAndDropCommand();
    }
}
