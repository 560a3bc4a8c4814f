/*
 * Mirrors the basketball data service's season standings as a bindable list of conferences. Both
 * the loaded and updated events queue one Update on the UI thread. Update copies the conferences
 * and raises a single change notification.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.Standings
{
    /// <summary>
    /// The season standings of the data service, by conference and division, re-read when the
    /// standings load or update.
    /// </summary>
    public class StandingsViewModel : BaseViewModel
    {
        private readonly IBasketballDataService _dataService;

        public StandingsViewModel(IBasketballDataService dataService)
        {
            _dataService = dataService;
            _dataService.StandingsLoaded += (o, e) => RunOnUiThread(Update);
            _dataService.StandingsUpdated += (o, e) => RunOnUiThread(Update);
        }

        /// <summary>
        /// Stays empty until a standings event fires, since the constructor does not read the
        /// service.
        /// </summary>
        public IEnumerable<ConferenceStandings> Conferences { get; private set; } = Enumerable.Empty<ConferenceStandings>();

        private void Update()
        {
            // Null standings or a null conference list fall back to an empty list. ToList copies
            // the list, so the view changes only on the next event.
            Conferences = _dataService.SeasonStandings?.Conferences?.ToList() ?? Enumerable.Empty<ConferenceStandings>();
            NotifyPropertyChanged(nameof(Conferences));
        }
    }
}
