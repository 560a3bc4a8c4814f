/*
 * Supplies one team's pitchers and their token prefixes. With one entry per page, the Slot given
 * at construction selects a single pitcher. Otherwise pitchers 1 through 9 are gathered, skipping
 * missing ones, and each field index picks the pitcher token. The same list serves Page.Players
 * and every field.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Baseball.Entities;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class GamePitchersContext : TeamContext
    {
        public int Slot { get; }
        public bool AssignOneEntryPerPage { get; }

        public GamePitchersContext(BaseballPageService pageService, BaseballDataService dataService, int teamIndex, bool usePreferredTeam, int slot, bool assignOneEntryPerPage)
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            Slot = slot;
            AssignOneEntryPerPage = assignOneEntryPerPage;
        }

        #region Methods: Overrides

        public override string GetTokenPrefix(int fieldIndex)
        {
            // Example: one entry per page with Slot 2 gives currentgame.away.pitcher2 for every
            // field on the away team. Otherwise field 4 gives pitcher4, and field 0 gives the bare
            // team prefix.
            var slot = AssignOneEntryPerPage ? Slot : fieldIndex;
            string prefix;
            switch (TeamIndex)
            {
                case 0: prefix = @"currentgame.away"; break;
                case 1: prefix = @"currentgame.home"; break;
                default: return null;
            }
            if (slot > 0) prefix += $@".pitcher{slot}";
            return prefix;
        }

        private IEnumerable<object> GetEntities()
        {
            // Unlike the loop below, the single lookup result is passed on without a null check.
            if (AssignOneEntryPerPage)
            {
                return CreateEntityList(GetPitcherByIndex(TeamIndex, Slot));
            }
            var entities = new List<object>();
            // The loop starts at 1, so pitcher index 0, which TeamContext treats as the current
            // pitcher, is not included in this list.
            for (var ii = 1; ii <= 9; ii++)
            {
                var pitcher = GetPitcherByIndex(TeamIndex, ii);
                if (pitcher != null) entities.Add(pitcher);
            }
            return CreateEntityList(entities);
        }

        public override IEnumerable<object> EvaluateVariable(string name)
        {
            switch (name)
            {
                case @"Page.Players": return GetEntities();
                default: return base.EvaluateVariable(name);
            }
        }

        public override IEnumerable<object> GetFieldEntities(int fieldIndex) => GetEntities();

        #endregion
    }
}
