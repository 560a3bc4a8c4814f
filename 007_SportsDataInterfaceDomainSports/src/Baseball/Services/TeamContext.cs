/*
 * Base for page contexts bound to one team of the current game, indexed 0 for away and 1 for home.
 * The index is fixed at construction and may be mirrored to follow the preferred team. It then
 * drives the team, opponent and pitcher variables and the default token prefix.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Common.Utilities;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public abstract class TeamContext : BaseballContext
    {
        public int TeamIndex { get; }

        protected TeamContext(BaseballPageService pageService, BaseballDataService dataService, int teamIndex, bool usePreferredTeam)
            : base(pageService, dataService)
        {
            TeamIndex = GetTeamIndex(teamIndex, usePreferredTeam);
        }

        #region Methods

        private int GetTeamIndex(int teamIndex, bool usePreferredTeam)
        {
            // Only the away team is tested; when it is preferred, the index is mirrored, so with
            // usePreferredTeam index 1 lands on the preferred team. Example: if the away team is
            // preferred, teamIndex 1 becomes 0 (away); if it is not, 1 stays home.
            if (usePreferredTeam && SportUtils.IsPreferredTeam(Game?.AwayTeam)) return 1 - teamIndex;
            return teamIndex;
        }

        #endregion

        #region Methods: Overrides

        public override IEnumerable<object> EvaluateVariable(string name)
        {
            switch (name)
            {
                case @"Page.Team": return CreateEntityList(GetTeamByIndex(TeamIndex));
                // 1 - TeamIndex gives the other side for indexes 0 and 1.
                case @"Page.OpponentTeam": return CreateEntityList(GetTeamByIndex(1 - TeamIndex));
                // Pitcher index 1 serves as the starting pitcher and index 0 as the current
                // pitcher.
                case @"Page.StartingPitcher": return CreateEntityList(GetPitcherByIndex(TeamIndex, 1));
                case @"Page.CurrentPitcher": return CreateEntityList(GetPitcherByIndex(TeamIndex, 0));
                default: return base.EvaluateVariable(name);
            }
        }

        public override string GetTokenPrefix(int fieldIndex)
        {
            switch (TeamIndex)
            {
                case 0: return @"currentgame.away";
                case 1: return @"currentgame.home";
            }
            // Team indexes other than 0 and 1 have no prefix.
            return null;
        }

        #endregion
    }
}
