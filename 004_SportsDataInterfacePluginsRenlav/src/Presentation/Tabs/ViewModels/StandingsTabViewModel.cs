namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Tabs.ViewModels
{
    using System.Runtime.CompilerServices;
    using SportsDataInterface.Domain.Sports.Baseball.Services;
    using SportsDataInterface.Domain.Sports.Common.Entities;
    using SportsDataInterface.Domain.Sports.Common.Services;
    using SportsDataInterface.Presentation.Common.Commands;
    using SportsDataInterface.Presentation.Common.ViewModels;
    using SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Standings;

    /// <summary>
    /// Standings tab view model.
    /// </summary>
    public class StandingsTabViewModel : ViewModelBase
    {
        /// <summary>
        /// Used only to subscribe to events; the same instance is shared with the other tabs.
        /// </summary>
        private IBaseballDataService _dataService;

        /// <summary>
        /// True until the first StandingsLoaded; only that handler clears it, and nothing sets it
        /// back.
        /// </summary>
        private bool _hasNoData = true;

        private bool _isLoading = false;

        private bool _isStarted = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="StandingsTabViewModel"/> class.
        /// </summary>
        /// <param name="dataService">Data service.</param>
        public StandingsTabViewModel(IBaseballDataService dataService)
        {
            this._dataService = dataService;

            // Events are routed through RunOnUiThread so bound properties change on the UI thread.
            this._dataService.Started += (o, e) => this.RunOnUiThread(this.DataService_Started);
            this._dataService.Stopped += (o, e) => this.RunOnUiThread(this.DataService_Stopped);

            this._dataService.StandingsLoading += (o, e) => this.RunOnUiThread(this.DataService_StandingsLoading);
            this._dataService.StandingsLoaded += (o, e) => this.RunOnUiThread(this.DataService_StandingsLoaded);

            this.StandingsViewModel = new StandingsViewModel(dataService);
        }

        /// <summary>
        /// Gets the standings view model.
        /// </summary>
        public StandingsViewModel StandingsViewModel { get; }

        /// <summary>
        /// Gets a value indicating whether no data was found in the standings or is in loading state.
        /// </summary>
        public bool IsLoadingOrHasNoData => this.IsLoading || this._hasNoData;

        /// <summary>
        /// Gets a value indicating whether data is loading.
        /// </summary>
        public bool IsLoading
        {
            get => this._isLoading;
            private set => this.SetField(ref this._isLoading, value);
        }

        /// <summary>
        /// Gets a value indicating whether data service is started.
        /// </summary>
        public bool IsStarted
        {
            get => this._isStarted;
            private set => this.SetField(ref this._isStarted, value);
        }

        private void DataService_StandingsLoaded()
        {
            // IsLoadingOrHasNoData is derived, so its change is raised by hand after both fields
            // are set.
            this._hasNoData = false;
            this.IsLoading = false;
            this.OnPropertyChanged(nameof(this.IsLoadingOrHasNoData));
        }

        private void DataService_StandingsLoading()
        {
            // While loading, IsLoadingOrHasNoData is true regardless of earlier data.
            this.IsLoading = true;
            this.OnPropertyChanged(nameof(this.IsLoadingOrHasNoData));
        }

        private void DataService_Stopped()
        {
            // Mirrors the service's Started and Stopped events; this view model never starts or
            // stops it.
            this.IsStarted = false;
        }

        private void DataService_Started()
        {
            this.IsStarted = true;
        }
    }
}
