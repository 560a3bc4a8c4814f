/*
 * Mirrors the baseball data service's current game for display. On each load or update event,
 * Update runs through RunOnUiThread and copies CurrentGameData. It refreshes the line score when
 * both teams are present. It then raises change notices for every derived text property.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Game.LineScore;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Game
{
    /// <summary>
    /// The data service's current game: line score, inning, count and the current batter and
    /// pitcher, refreshed whenever game data loads or updates.
    /// </summary>
    public class GameViewModel : BaseViewModel
    {
        private readonly BaseballDataService _dataService;

        public GameViewModel(BaseballDataService dataService)
        {
            _dataService = dataService;
            // Both events run the same Update through RunOnUiThread, so the properties below only
            // change on the UI thread.
            _dataService.GameDataLoaded += (o, e) => RunOnUiThread(Update);
            _dataService.GameDataUpdated += (o, e) => RunOnUiThread(Update);
        }

        public GameData GameData { get; private set; }

        public bool HasGameData => GameData != null;

        public LineScoreViewModel LineScore { get; } = new LineScoreViewModel();

        /// <summary>
        /// Any half other than "T" reads as Bottom: half "T" in inning 7 gives "Top 7", and half
        /// "B" in inning 9 gives "Bottom 9".
        /// </summary>
        public string Inning => GameData == null ? string.Empty : (GameData.CurrentInningHalf == "T" ? "Top " : "Bottom ") + GameData.CurrentInning;

        /// <summary>
        /// For example, 3 balls, 2 strikes and 1 out give "3-2, 1 out".
        /// </summary>
        public string Count => GameData == null ? string.Empty : string.Format("{0}-{1}, {2} out", GameData.CountBalls, GameData.CountStrikes, GameData.CountOuts);

        public string CurrentHitter => GameData?.CurrentHitter?.Metadata?.FullName;

        public string CurrentPitcher => GameData?.CurrentPitcher?.Metadata?.FullName;

        private void Update()
        {
            GameData = _dataService.CurrentGameData;

            // When either team is missing, the line score keeps its previous values instead of
            // being cleared.
            if (GameData?.AwayTeam != null && GameData.HomeTeam != null)
            {
                LineScore.Update(GameData, false);
            }

            // The text properties are computed on each read, so each one must be named here for
            // bindings to pick up the new GameData.
            NotifyPropertyChanged(nameof(GameData), nameof(HasGameData), nameof(Inning), nameof(Count), nameof(CurrentHitter), nameof(CurrentPitcher));
        }
    }
}
