/*
 * Exposes a single player of the selected team, found by jersey number. That player is returned
 * both as Page.Player and as the entities of every field, and this class also builds the player's
 * token prefix.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class GamePlayerContext : TeamContext
    {
        public string JerseyNumber { get; }

        public GamePlayerContext(BaseballPageService pageService, BaseballDataService dataService, int teamIndex, bool usePreferredTeam, string jerseyNumber)
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            // The jersey number is kept as a string and appended as given, so "07" stays "07" in
            // tokens.
            JerseyNumber = jerseyNumber;
        }

        #region Methods: Overrides

        public override IEnumerable<object> EvaluateVariable(string name)
        {
            switch (name)
            {
                case @"Page.Player": return CreateEntityList(GetPlayerByJerseyNumber(TeamIndex, JerseyNumber));
                default: return base.EvaluateVariable(name);
            }
        }

        /// <summary>
        /// Each field gets the same one-player list, looked up again on every call.
        /// </summary>
        public override IEnumerable<object> GetFieldEntities(int fieldIndex) => CreateEntityList(GetPlayerByJerseyNumber(TeamIndex, JerseyNumber));

        public override string GetTokenPrefix(int fieldIndex)
        {
            // Example: team 0 with jersey "7" gives currentgame.away.player7; team indexes other
            // than 0 and 1 give null.
            switch (TeamIndex)
            {
                case 0: return @"currentgame.away.player" + JerseyNumber;
                case 1: return @"currentgame.home.player" + JerseyNumber;
            }
            return null;
        }

        #endregion
    }
}
