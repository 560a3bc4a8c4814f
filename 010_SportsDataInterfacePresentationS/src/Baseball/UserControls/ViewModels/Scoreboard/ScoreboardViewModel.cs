/*
 * Holds the data service's scoreboard games for binding and reads them again on the UI thread
 * whenever the scoreboard loads or updates.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Scoreboard
{
    /// <summary>
    /// The games of the data service's scoreboard, re-read when the scoreboard loads or updates.
    /// </summary>
    public class ScoreboardViewModel : BaseViewModel
    {
        private readonly IBaseballDataService _dataService;

        public ScoreboardViewModel(IBaseballDataService dataService)
        {
            _dataService = dataService;
            _dataService.ScoreboardDataLoaded += (o, e) => RunOnUiThread(Update);
            _dataService.ScoreboardDataUpdated += (o, e) => RunOnUiThread(Update);
        }

        /// <summary>
        /// Starts empty, so bindings never see null before the first scoreboard event.
        /// </summary>
        public IEnumerable<GameData> Games { get; private set; } = Enumerable.Empty<GameData>();

        private void Update()
        {
            // ToList takes a fresh list of the games at this moment, and a null scoreboard gives
            // an empty sequence rather than null.
            Games = _dataService.ScoreboardData?.ToList() ?? Enumerable.Empty<GameData>();
            NotifyPropertyChanged(nameof(Games));
        }
    }
}
