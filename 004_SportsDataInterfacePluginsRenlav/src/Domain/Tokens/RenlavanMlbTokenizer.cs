/*
 * Exposes MLB data to token lookups under the names "currentgame", "standings" and "scoreboard".
 * Each name wraps data taken from the shared RenlavanMlbDataService.
 */
using SportsDataInterface.Domain.Sports.Baseball.Tokens;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Plugins.RenlavanMlb.Services;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.Tokens
{
    public class RenlavanMlbTokenizer : BaseTokenizer
    {
        private RenlavanMlbDataService _dataService;
        public RenlavanMlbTokenizer(RenlavanMlbDataService dataService)
        {
            _dataService = dataService;
        }

        /// <summary>
        /// Each read builds a new wrapper around the service's current values, so a token read
        /// later reflects any data the service has replaced since.
        /// </summary>
        [TokenObject("currentgame")]
        public GameDataTokenizer Game => new GameDataTokenizer(_dataService.CurrentGameData );
        [TokenObject("standings")]
        public StandingsTokenizer CurrentSeasonStandings => new StandingsTokenizer(_dataService.SeasonStandings);
        [TokenObject("scoreboard")]
        public ScoreboardTokenizer Scoreboard => new ScoreboardTokenizer(_dataService);
    }
}
