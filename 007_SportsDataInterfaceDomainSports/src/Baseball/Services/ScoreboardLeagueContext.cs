/*
 * Builds league scoreboard token prefixes: a numeric GameNumber pins one game, and otherwise the
 * field index picks it.
 */
using SportsDataInterface.Domain.PageServices;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class ScoreboardLeagueContext : PageContextData
    {
        public string GameNumber { get; }

        public ScoreboardLeagueContext(IPageService pageService, IBaseballDataService dataService, string gameNumber)
            : base(pageService)
        {
            GameNumber = gameNumber;
        }

        #region Methods: Overrides

        public override string GetTokenPrefix(int fieldIndex)
        {
            // Example: GameNumber "2" gives scoreboard.league.game2 for every field. A non-numeric
            // value gives scoreboard.league for field 0 and scoreboard.league.game5 for field 5.
            if (!int.TryParse(GameNumber, out var index)) index = fieldIndex;
            switch (index)
            {
                case 0: return @"scoreboard.league";
                default: return $@"scoreboard.league.game{index}";
            }
        }

        #endregion
    }
}
