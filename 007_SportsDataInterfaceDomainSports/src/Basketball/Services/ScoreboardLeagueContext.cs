/*
 * Builds league-wide scoreboard tokens, where a numeric GameNumber fixes one game for every field
 * and otherwise each field index selects the game.
 */
using System;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class ScoreboardLeagueContext : PageContextData
    {
        public ScoreboardLeagueContext(IPageService pageService, IBasketballDataService dataService, String gameNumber) 
            : base(pageService)
        {
            GameNumber = gameNumber;
        }

        public String GameNumber { get; }

        public override String GetTokenPrefix(Int32 fieldIndex)
        {
            // GameNumber "4" gives "scoreboard.league.game4" for any field; a non-numeric value
            // uses the field index, and 0 gives "scoreboard.league".
            if (!Int32.TryParse(GameNumber, out Int32 gameIndex))
                gameIndex = fieldIndex;

            switch (gameIndex)
            {
                case 0:
                    return "scoreboard.league";
                default:
                    return $"scoreboard.league.game{gameIndex}";
            }
        }
    }
}
