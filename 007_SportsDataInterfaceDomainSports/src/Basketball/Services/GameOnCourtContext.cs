/*
 * A context for the players currently on court for one team. Field 0 maps to the team and later
 * fields to the on-court list, with the field index carried in the token prefix. SortByPosition
 * controls both player order and whether "bypos" is added to the prefix.
 */
using System;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class GameOnCourtContext : TeamContext
    {
        public GameOnCourtContext(BasketballPageService pageService, BasketballDataService dataService, Int32 teamIndex, Boolean usePreferredTeam, Boolean sortByPosition) 
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            SortByPosition = sortByPosition;
        }

        public Boolean SortByPosition { get; }

        public override IEnumerable<Object> GetFieldEntities(Int32 fieldIndex)
        {
            Team team = GetTeamByIndex(TeamIndex);
            // Null is returned when TeamIndex finds no team or the index is negative, so nothing
            // binds to the field.
            if ((team == null) || (fieldIndex < 0))
                return null;

            if (fieldIndex == 0)
                return CreateEntityList(team);

            // Every positive field gets the same whole on-court list; the field index tells which
            // entry through the token prefix.
            return CreateEntityList(GetPlayers(TeamIndex, x => x.IsOnCourt, true, SortByPosition));
        }

        public override String GetTokenPrefix(Int32 fieldIndex)
        {
            // Only positive fields get player tokens; for example away with sorting on and field 3
            // gives "currentgame.away.oncourtbypos3", and team indices other than 0 or 1 give
            // null.
            if (fieldIndex > 0)
            {
                switch (TeamIndex)
                {
                    case 0:
                        return $"currentgame.away.oncourt{(SortByPosition ? "bypos" : "")}{fieldIndex}";
                    case 1:
                        return $"currentgame.home.oncourt{(SortByPosition ? "bypos" : "")}{fieldIndex}";
                    default:
                        return null;
                }
            }

            return base.GetTokenPrefix(fieldIndex);
        }

        public override IEnumerable<Object> EvaluateVariable(String name)
        {
            switch (name)
            {
                case "Page.Players":
                    // Returns the player list directly, not wrapped by CreateEntityList as the
                    // field entities are.
                    return GetPlayers(TeamIndex, x => x.IsOnCourt, true, SortByPosition);
                default:
                    return base.EvaluateVariable(name);
            }
        }
    }
}
