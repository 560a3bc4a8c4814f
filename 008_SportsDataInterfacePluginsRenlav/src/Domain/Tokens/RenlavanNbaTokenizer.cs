/*
 * Exposes the state of a RenlavanNbaDataService as named token objects: the current game, season
 * standings, standings under "standings-ist", and the scoreboard.
 */
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Basketball.Tokens;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Plugins.RenlavanNba.Services;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Tokens
{
    public class RenlavanNbaTokenizer : BaseTokenizer
    {
        private RenlavanNbaDataService _dataService;
        public RenlavanNbaTokenizer(RenlavanNbaDataService dataService)
        {
            _dataService = dataService;
        }

        /// <summary>
        /// Every read builds a new child tokenizer from the service's current data, so tokens track
        /// the service. With a null service, the null-conditional passes null here instead of
        /// throwing.
        /// </summary>
        [TokenObject("currentgame")]
        public GameDataTokenizer Game => new GameDataTokenizer(_dataService, _dataService?.CurrentGameData);

        [TokenObject("standings")]
        public StandingsTokenizer CurrentSeasonStandings => new StandingsTokenizer(_dataService?.SeasonStandings);
        [TokenObject("standings-ist")]
        public StandingsTokenizer CurrentIstStandings => new StandingsTokenizer(_dataService?.IstStandings);

        [TokenObject("scoreboard")]
        public ScoreboardTokenizer Scoreboard => new ScoreboardTokenizer(_dataService);
    }
}
