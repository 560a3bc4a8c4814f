/*
 * Wraps a linked report model for display by resolving its ReportId to a Report found across all
 * report folders of the project container, and by exposing its 1-based position in its container
 * list. The constructor subscribes to the model's property changes and to its container's
 * collection changes, so Report is re-resolved when ReportId changes and Number is re-raised
 * whenever the list changes. PerformRelease removes both subscriptions.
 */
using SportsDataInterface.Domain.Projects;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class LinkedReportViewModel : ProjectEntityViewModel<LinkedReport>
    {
        private Report _report = null;

        public LinkedReportViewModel(LinkedReport model) : base(model)
        {
            SelectLinkedReportCommand = new Commands.Projects.SelectLinkedReportCommand(model);
            EditLinkedReportFiltersCommand = new Commands.Projects.EditLinkedReportFiltersCommand(model);
            RemoveLinkedReportCommand = new Commands.Projects.RemoveLinkedReportCommand(model);
            Model.PropertyChanged += Model_PropertyChanged;
            // Any add, remove or move in the container can shift this item's index, so Number is
            // re-raised on every change, not only when this item moves.
            Model.Container.CollectionChanged += ModelContainer_CollectionChanged;
            SetReport();
        }

        private void ModelContainer_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged(nameof(Number));
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Model.ReportId):
                    SetReport();
                    break;
            }
        }

        private void SetReport()
        {
            // A null or empty ReportId gives null without searching; otherwise the first report
            // with a matching Id across all folders wins, and no match also gives null.
            this.Report = string.IsNullOrEmpty(Model?.ReportId) ? 
                null : 
                ProjectContainer.ReportFolders.SelectMany(x => x.Reports).FirstOrDefault(x => x.Id == Model.ReportId);
        }

        public Report Report
        {
            get { return _report; }
            set
            {
                // Only a different reference raises the change, so re-resolving to the same report
                // stays silent.
                if (_report != value)
                {
                    _report = value;
                    NotifyPropertyChanged(nameof(Report));
                }
            }
        }

        /// <summary>
        /// Example: the item at index 2 in its container shows as 3.
        /// </summary>
        public int Number => Model.Container.IndexOf(Model) + 1;

        public ICommand SelectLinkedReportCommand { get; }
        public ICommand EditLinkedReportFiltersCommand { get; }
        public ICommand RemoveLinkedReportCommand { get; }

        protected override void PerformRelease()
        {
            Model.PropertyChanged -= Model_PropertyChanged;
            Model.Container.CollectionChanged -= ModelContainer_CollectionChanged;
            base.PerformRelease();
        }
    }
}
