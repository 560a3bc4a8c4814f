using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.Game
{
    /// <summary>
    /// The data service's current game: score, period, clock, shots, and the shot events from
    /// which a selected scoring run can start. Choosing an event sets the service's
    /// ScoringRunEventId, which the "scoringruns.selected" tags read.
    /// </summary>
    public class GameViewModel : BaseViewModel
    {
        private readonly BasketballDataService _dataService;

        public GameViewModel(BasketballDataService dataService)
        {
            _dataService = dataService;
            _dataService.GameDataLoaded += (o, e) => RunOnUiThread(Update);
            _dataService.GameDataUpdated += (o, e) => RunOnUiThread(Update);
            _dataService.ScoringRunEventIdChanged += (o, e) => RunOnUiThread(() => NotifyPropertyChanged(nameof(SelectedScoringRunEvent)));
        }

        public GameData GameData { get; private set; }

        public bool HasGameData => GameData != null;

        public string Period => GameData == null ? string.Empty : string.Format("P{0} {1:mm\\:ss}", GameData.PeriodNumber, GameData.GameClock);

        /// <summary>
        /// A new collection on each update, since the shot canvas redraws only when the collection
        /// itself is replaced.
        /// </summary>
        public ObservableCollection<ShotInformation> Shots { get; private set; } = new ObservableCollection<ShotInformation>();

        /// <summary>
        /// Attempted shots with shot information, newest first: the events a scoring run is
        /// counted back to.
        /// </summary>
        public IEnumerable<PlayByPlayEvent> ScoringRunEvents { get; private set; } = Enumerable.Empty<PlayByPlayEvent>();

        public PlayByPlayEvent SelectedScoringRunEvent
        {
            get => ScoringRunEvents.FirstOrDefault(x => x.Id == _dataService.ScoringRunEventId);
            set => _dataService.ScoringRunEventId = value?.Id ?? string.Empty;
        }

        private void Update()
        {
            GameData = _dataService.CurrentGameData;

            Shots = new ObservableCollection<ShotInformation>(GameData?.Shots ?? Enumerable.Empty<ShotInformation>());
            ScoringRunEvents = (GameData?.PlayByPlayEvents ?? Enumerable.Empty<PlayByPlayEvent>())
                .Where(x => x.IsAttemptedShot && x.ShotInformation != null)
                .Reverse()
                .ToList();

            NotifyPropertyChanged(nameof(GameData), nameof(HasGameData), nameof(Period), nameof(Shots), nameof(ScoringRunEvents), nameof(SelectedScoringRunEvent));
        }
    }
}
