/*
 * Base class for a report's settings editor. Scalar settings and the filter preset list are stored
 * in the wrapped report model's Properties bag, and Filters is a view-model list that LoadFilters
 * rebuilds from those presets. The constructor loads once, and RemoveFilter and EditFilters reload
 * after touching the presets, so the descriptions stay current. Subclasses supply the filter
 * editor service. Validate asks the report service manager to check the report and shows the
 * resulting message in a dialog.
 */
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Plugins.RenlavanReports.Services;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Common.ViewModels.Reports;
using System.Runtime.CompilerServices;


namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public abstract class ReportEditorViewModel : BaseViewModel
    {
        public ReportEditorViewModel(ReportViewModel viewModel)
        {
            // Assigned before LoadFilters, which reads the presets through ViewModel.Model.
            this.ViewModel = viewModel;

            this.LoadFilters();
        }

        public ReportViewModel ViewModel { get; }

        protected abstract IFilterEditorService FilterEditorService { get; }

        public ViewModelCollection<FilterPresetViewModel> Filters { get; } = new ViewModelCollection<FilterPresetViewModel>();

        #region Properties

        /// <summary>
        /// CallerMemberName makes the calling property's name the storage key, e.g. Limit reads key
        /// "Limit" and gets 4000 when the key is unset. Renaming a property therefore changes which
        /// stored value it sees.
        /// </summary>
        protected T GetProp<T>(T defaultValue, [CallerMemberName] string name = "") => this.ViewModel.Model.Properties.Get(name, defaultValue);
        protected void SetProp<T>(T value, [CallerMemberName] string name = "") => this.ViewModel.Model.Properties.Set(name, value);

        public string ReportId
        {
            get => this.GetProp(string.Empty);
            set
            {
                // Compared against the stored value, so an unchanged assignment neither writes nor
                // notifies.
                if (this.GetProp(string.Empty) != value)
                {
                    this.SetProp(value);
                    this.NotifyPropertyChanged(nameof(this.ReportId));
                }
            }
        }

        public int Limit
        {
            get => this.GetProp(4000);
            set
            {
                if (this.GetProp(4000) != value)
                {
                    this.SetProp(value);
                    this.NotifyPropertyChanged(nameof(this.Limit));
                }
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read builds a new RelayCommand around the same handler.
        /// </summary>
        public RelayCommand EditFiltersCommand => new RelayCommand(EditFilters);

        public RelayCommand RemoveFilterCommand => new RelayCommand(RemoveFilter);

        public RelayCommand ValidateCommand => new RelayCommand(Validate);

        private async void Validate(object obj)
        {
            var result = await ReportServiceManager.Instance.ValidateReportAsync(this.ViewModel.Model);
            // A null result shows nothing. On failure the message gets a prefix, and !Success is
            // passed as Alert's third argument.
            if (result != null)
            {
                var message = result.Message;
                if (!result.Success)
                {
                    message = "Unable to validate report:\n\n" + message;
                }

                var dialogService = DependencyManager.Instance.ResolveInstance<IApplicationDialogService>();
                dialogService.Alert(message, "Report Validation", !result.Success);
            }
        }

        private void RemoveFilter(object o)
        {
            // Any argument other than a preset view model is ignored.
            if (o is FilterPresetViewModel itemViewModel)
            {
                var filterPresets = this.ViewModel.Model.Properties.Get<FilterPresets>("Filters", FilterPresets.Empty);

                // Presets are matched by Name, so every preset sharing the removed one's name is
                // dropped. The list is then stored back under "Filters" and Filters is rebuilt.
                filterPresets.RemoveAll(x => x.Name == itemViewModel.Model.Name);

                this.ViewModel.Model.Properties.Set("Filters", filterPresets);

                this.LoadFilters();
            }
        }

        private void EditFilters(object o)
        {
            var filterName = string.Empty;
            // Without a preset argument, the service is called with an empty filter name.
            if (o is FilterPresetViewModel itemViewModel)
            {
                filterName = itemViewModel.Model.Name;
            }

            this.FilterEditorService.EditFilters(ReportExecutionContext.FromReport(this.ViewModel.Model), filterName);

            // Rebuilt after the service call returns, because each FilterPresetViewModel computes
            // its Description only once and the stored presets may have changed.
            this.LoadFilters();
        }

        #endregion

        #region Private Methods

        private void LoadFilters()
        {
            // Cleared first, so reloading never duplicates entries. A report without a "Filters"
            // property reads FilterPresets.Empty and gives an empty list.
            this.Filters.Clear();

            var filterPresets = this.ViewModel.Model.Properties.Get<FilterPresets>("Filters", FilterPresets.Empty);
            foreach (var filterPreset in filterPresets)
            {
                this.Filters.Add(new FilterPresetViewModel(filterPreset));
            }
        }

        #endregion
    }
}
