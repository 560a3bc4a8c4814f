/*
 * A context for stat leaders within one team, where field 0 maps to the team and each later field
 * to a numbered leader in the chosen stat category.
 */
using System;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class GameTeamLeadersContext : TeamContext
    {
        public GameTeamLeadersContext(BasketballPageService pageService, BasketballDataService dataService, 
            Int32 teamIndex, Boolean usePreferredTeam, String statCategory) 
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            StatCategory = statCategory;
        }

        public String StatCategory { get; }

        public override string GetTokenPrefix(int fieldIndex)
        {
            // Team indices other than 0 and 1 have no token for any field.
            if ((TeamIndex != 0) && (TeamIndex != 1))
                return null;

            String teamPrefix = (TeamIndex == 0) ? "away" : "home";
            switch (fieldIndex)
            {
                case 0:
                    return $"currentgame.{teamPrefix}";
                default:
                    // Home with category "assists" and field 1 gives
                    // "currentgame.leaders.home.assists1"; field 0 instead gives
                    // "currentgame.home".
                    return $"currentgame.leaders.{teamPrefix}.{StatCategory}{fieldIndex}";
            }
        }
    }
}
