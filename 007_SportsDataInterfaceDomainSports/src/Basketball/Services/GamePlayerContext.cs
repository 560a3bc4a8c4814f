/*
 * A context for one player on one team, picked by a jersey number taken from the page-number
 * match. Every field index and the "Page.Player" variable resolve to the same player through
 * GetPlayerByJerseyNumber.
 */
using System;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class GamePlayerContext : TeamContext
    {
        public GamePlayerContext(BasketballPageService pageService, BasketballDataService dataService, 
            Int32 teamIndex, Boolean usePreferredTeam, String jerseyNumber) 
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            JerseyNumber = jerseyNumber;
        }

        public String JerseyNumber { get; }

        public override IEnumerable<Object> EvaluateVariable(String name)
        {
            switch (name)
            {
                case "Page.Player":
                    return CreateEntityList(GetPlayerByJerseyNumber(TeamIndex, JerseyNumber));

                default:
                    return base.EvaluateVariable(name);
            }
        }

        public override IEnumerable<Object> GetFieldEntities(Int32 fieldIndex)
        {
            // The field index is ignored, so every field on the page binds to this one player.
            return CreateEntityList(GetPlayerByJerseyNumber(TeamIndex, JerseyNumber));
        }

        public override String GetTokenPrefix(Int32 fieldIndex)
        {
            // Team 1 with jersey "23" gives "currentgame.home.player23"; any team index other than
            // 0 or 1 falls through to null.
            switch (TeamIndex)
            {
                case 0:
                    return $"currentgame.away.player{JerseyNumber}";
                case 1:
                    return $"currentgame.home.player{JerseyNumber}";
            }

            return null;
        }
    }
}
