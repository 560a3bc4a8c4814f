/*
 * A context for game-wide stat leaders in one category, where field 0 maps to the game and each
 * later field to a numbered leader.
 */
using System;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class GameLeadersContext : BasketballContext
    {
        public GameLeadersContext(BasketballPageService pageService, BasketballDataService dataService, Int32 matchIndex, String statCategory) 
            : base(pageService, dataService)
        {
            StatCategory = statCategory;
        }

        public String StatCategory { get; }

        public override String GetTokenPrefix(Int32 fieldIndex)
        {
            // Field 0 names the game itself; with StatCategory "rebounds", field 2 gives
            // "currentgame.leaders.overall.rebounds2".
            switch (fieldIndex)
            {
                case 0:
                    return "currentgame";
                default:
                    return $"currentgame.leaders.overall.{StatCategory}{fieldIndex}";
            }
        }
    }
}
