/*
 * Top-level view model for the plugin. It creates one view model per tab, handing each the same
 * data service, and turns the service's start and stop events into change notifications for the
 * status shown in the UI. The status properties are computed from the service on every read, so
 * this class keeps no status of its own.
 */
using SportsDataInterface.Plugins.RenlavanNba.Presentation.Tabs.ViewModels;
using SportsDataInterface.Plugins.RenlavanNba.Services;
using SportsDataInterface.Presentation.Common.ViewModels;
using System;

namespace SportsDataInterface.Plugins.RenlavanNba.Presentation.Main.ViewModels
{
    public class PluginMainViewModel : ViewModelBase
    {
        private RenlavanNbaDataService _dataService;
        
        public PluginMainViewModel(RenlavanNbaDataService dataService)
        {
            _dataService = dataService;

            dataService.Started += DataService_StateChanged;
            dataService.Stopped += DataService_StateChanged;

            GameTabViewModel = new GameTabViewModel(dataService);
            ScoreboardTabViewModel = new ScoreboardTabViewModel(dataService);
            StandingsTabViewModel = new StandingsTabViewModel(dataService);
            HitChartTabViewModel = new HitChartTabViewModel(dataService);
            RostersTabViewModel = new RostersTabViewModel(dataService);
        }

        /// <summary>
        /// Wired to both Started and Stopped because all three status properties are derived and
        /// cannot raise their own notifications.
        /// </summary>
        private void DataService_StateChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsStarted));
            OnPropertyChanged(nameof(IsNgssServiceStarted));
            OnPropertyChanged(nameof(GameStatusText));
        }

        public bool IsStarted => _dataService.IsStarted;

        public bool IsNgssServiceStarted => IsStarted && _dataService.IsNgssServiceStarted;

        /// <summary>
        /// Started with NGSS running gives "Realtime", started without it gives "Active", and not
        /// started gives "Inactive" whatever the NGSS flag says.
        /// </summary>
        public string GameStatusText => IsStarted ? (IsNgssServiceStarted ? "Realtime" : "Active") : "Inactive";

        public GameTabViewModel GameTabViewModel { get; }

        public StandingsTabViewModel StandingsTabViewModel { get; }

        public ScoreboardTabViewModel ScoreboardTabViewModel { get; }

        public HitChartTabViewModel HitChartTabViewModel { get; }

        public RostersTabViewModel RostersTabViewModel { get; }
    }
}
