/*
 * A context for a team-level shot chart. Every field binds to the team, and the token combines
 * away or home, the shot split, the shot type and, for fields above 0, a shot number.
 */
using System;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class GameTeamShotsContext : TeamContext
    {
        public GameTeamShotsContext(BasketballPageService pageService, BasketballDataService dataService,
            Int32 teamIndex, Boolean usePreferredTeam, String shotType, String shotSplit) 
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            ShotType = shotType;
            ShotSplit = shotSplit;
        }

        public String ShotType { get; }
        public String ShotSplit { get; }

        public override IEnumerable<Object> GetFieldEntities(Int32 fieldIndex)
        {
            return CreateEntityList(GetTeamByIndex(TeamIndex));
        }

        public override String GetTokenPrefix(Int32 fieldIndex)
        {
            // Team indices other than 0 and 1 give null.
            if ((TeamIndex != 0) && (TeamIndex != 1))
                return null;

            String teamPrefix = (TeamIndex == 0) ? "away" : "home";
            String baseToken = $"currentgame.{teamPrefix}.shots.{ShotSplit}.{ShotType}";

            // Home, split S and type T give "currentgame.home.shots.S.T" for field 0 and
            // "currentgame.home.shots.S.T.shot4" for field 4.
            return (fieldIndex == 0) ? baseToken : $"{baseToken}.shot{fieldIndex}";
        }
    }
}
