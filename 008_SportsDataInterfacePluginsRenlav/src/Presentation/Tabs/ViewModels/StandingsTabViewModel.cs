/*
 * Tracks state for the standings tab. It listens to the data service's start, stop and
 * standings-loading events through RunOnUiThread and keeps IsStarted, IsLoading and a no-data flag
 * for the view to bind to. The standings themselves are shown by a StandingsViewModel built from
 * the same service.
 */
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.Standings;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.ViewModels
{
    public class StandingsTabViewModel : ViewModelBase
    {
        IBasketballDataService _dataService;

        /// <summary>
        /// True until the first StandingsLoaded. Nothing here resets it, so after that
        /// IsLoadingOrHasNoData changes only through IsLoading.
        /// </summary>
        bool _hasNoData = true;
        bool _isLoading = false;
        bool _isStarted = false;

        public StandingsTabViewModel(IBasketballDataService dataService)
        {
            _dataService = dataService;

            _dataService.Started += (o, e) => RunOnUiThread(DataService_Started);
            _dataService.Stopped += (o, e) => RunOnUiThread(DataService_Stopped);
            _dataService.StandingsLoading += (o, e) => RunOnUiThread(DataService_StandingsLoading);
            _dataService.StandingsLoaded += (o, e) => RunOnUiThread(DataService_StandingsLoaded);

            StandingsViewModel = new StandingsViewModel(dataService);
        }

        public StandingsViewModel StandingsViewModel { get; }

        /// <summary>
        /// Derived from two fields, so the handlers below raise its change notification themselves
        /// after updating them.
        /// </summary>
        public bool IsLoadingOrHasNoData => IsLoading || _hasNoData;

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetField(ref _isLoading, value);
        }

        public bool IsStarted
        {
            get => _isStarted;
            private set => SetField(ref _isStarted, value);
        }

        private void DataService_StandingsLoaded()
        {
            // Both fields are set before the explicit notification, so bindings re-read the
            // combined value as false.
            _hasNoData = false;
            IsLoading = false;
            OnPropertyChanged(nameof(IsLoadingOrHasNoData));
        }

        private void DataService_StandingsLoading()
        {
            IsLoading = true;
            OnPropertyChanged(nameof(IsLoadingOrHasNoData));
        }

        private void DataService_Stopped()
        {
            IsStarted = false;
        }

        private void DataService_Started()
        {
            IsStarted = true;
        }
    }
}
