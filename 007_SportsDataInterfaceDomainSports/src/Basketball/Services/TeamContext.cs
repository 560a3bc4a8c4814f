/*
 * Base context for pages about one team in the current game. It works out the team index once, at
 * creation, flipping it when the preferred-team option is on and the away team is the preferred
 * team. It then exposes that team, its opponent and a token prefix.
 */
using System.Collections.Generic;


using SportsDataInterface.Domain.Sports.Common.Utilities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public abstract class TeamContext : BasketballContext
    {
        protected TeamContext(BasketballPageService pageService, BasketballDataService dataService, int teamIndex,
            bool usePreferredTeam)
            : base(pageService, dataService)
        {
            TeamIndex = GetTeamIndex(teamIndex, usePreferredTeam);
        }

        private int GetTeamIndex(int teamIndex, bool usePreferredTeam)
        {
            // A preferred away team swaps the sides, so a requested index of 0 becomes 1. A null
            // away team is passed on to IsPreferredTeam.
            if (usePreferredTeam && SportUtils.IsPreferredTeam(Game?.AwayTeam))
                return 1 - teamIndex;

            return teamIndex;
        }

        public int TeamIndex { get; }

        public override IEnumerable<object> EvaluateVariable(string name)
        {
            return name switch
            {
                "Page.Team" => CreateEntityList(GetTeamByIndex(TeamIndex)),
                "Page.OpponentTeam" => CreateEntityList(GetTeamByIndex(1 - TeamIndex)),
                _ => base.EvaluateVariable(name),
            };
        }

        public override string GetTokenPrefix(int fieldIndex)
        {
            // Index 0 maps to the away prefix and 1 to the home prefix. Any other index returns
            // null.
            switch (TeamIndex)
            {
                case 0:
                    return "currentgame.away";
                case 1:
                    return "currentgame.home";
                default:
                    return null;
            }
        }
    }
}
