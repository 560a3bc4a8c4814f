/*
 * A context for one player's shot chart, with the player chosen by team index and jersey number.
 * The shot split and shot type picked by the page are built into each token. Every field binds to
 * the player entity, while the field index picks a single shot through the token prefix.
 */
using System;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class GamePlayerShotsContext : TeamContext
    {
        public GamePlayerShotsContext(BasketballPageService pageService, BasketballDataService dataService, 
            Int32 teamIndex, Boolean usePreferredTeam, String jerseyNumber, String shotType, String shotSplit) 
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            JerseyNumber = jerseyNumber;
            ShotType = shotType;
            ShotSplit = shotSplit;
        }

        public String JerseyNumber { get; }
        public String ShotType { get; }
        public String ShotSplit { get; }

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
            return CreateEntityList(GetPlayerByJerseyNumber(TeamIndex, JerseyNumber));
        }

        public override String GetTokenPrefix(Int32 fieldIndex)
        {
            // Team indices other than 0 and 1 have no token.
            if ((TeamIndex != 0) && (TeamIndex != 1))
                return null;

            String teamPrefix = (TeamIndex == 0) ? "away" : "home";
            String baseToken = $"currentgame.{teamPrefix}.player{JerseyNumber}.shots.{ShotSplit}.{ShotType}";

            // Away, jersey "7", split S and type T give "currentgame.away.player7.shots.S.T" for
            // field 0 and the same with ".shot3" added for field 3.
            return (fieldIndex == 0) ? baseToken : $"{baseToken}.shot{fieldIndex}";
        }
    }
}
