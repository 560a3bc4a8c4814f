/*
 * Supplies one team's lineup players and their token prefixes to a page. The context covers either
 * the single slot given at construction or, when the slot is 0, every occupied slot. The
 * change-inclusion and starting-lineup-only flags are passed through to each player lookup. The
 * same entity list answers both the Page.Players variable and every field, while team selection
 * and the other variables come from TeamContext.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Baseball.Entities;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class GameLineupsContext : TeamContext
    {
        public int Slot { get; }
        public bool IncludeChanges { get; }
        public bool StartingLineupOnly { get; }

        public GameLineupsContext(BaseballPageService pageService, BaseballDataService dataService, int teamIndex, bool usePreferredTeam, int slot, bool includeChanges, bool startingLineupOnly)
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            Slot = slot;
            IncludeChanges = includeChanges;
            StartingLineupOnly = startingLineupOnly;
        }

        #region Methods

        private IEnumerable<object> GetEntities()
        {
            // Slot 0 means all slots: 1 to 9, or 1 to 99 when lineup changes are included. Slots
            // with no player (a null lookup) are skipped.
            if (Slot == 0)
            {
                var entities = new List<object>();
                for (var ii = 1; ii <= (IncludeChanges ? 99 : 9); ii++)
                {
                    var player = GetPlayerByLineupSlot(TeamIndex, ii, IncludeChanges, StartingLineupOnly);
                    if (player != null) entities.Add(player);
                }
                return CreateEntityList(entities);
            }
            return CreateEntityList(GetPlayerByLineupSlot(TeamIndex, Slot, IncludeChanges, StartingLineupOnly));
        }

        #endregion

        #region Methods: Overrides

        public override IEnumerable<object> EvaluateVariable(string name)
        {
            switch (name)
            {
                case @"Page.Players": return GetEntities();
                default: return base.EvaluateVariable(name);
            }
        }

        public override IEnumerable<object> GetFieldEntities(int fieldIndex) => GetEntities();

        public override string GetTokenPrefix(int fieldIndex)
        {
            // With a fixed slot, every field maps to that slot; with slot 0, the field index is
            // the slot. Example: away team, slot 0, field 3 with changes included gives
            // currentgame.away.lineup03, and without changes gives lineup3.
            var slot = (Slot == 0) ? fieldIndex : Slot;
            string prefix;
            switch (TeamIndex)
            {
                case 0: prefix = @"currentgame.away"; break;
                case 1: prefix = @"currentgame.home"; break;
                // Team indexes other than 0 and 1 give no prefix.
                default: return null;
            }
            var playerType = StartingLineupOnly ? @"startinglineup" : @"lineup";
            // A slot of 0 or less leaves the bare team prefix, such as currentgame.home. The
            // two-digit format matches the 99-slot range used when changes are included.
            if (slot > 0) prefix += @"." + playerType + slot.ToString(IncludeChanges ? @"00" : @"0");
            return prefix;
        }

        #endregion
    }
}
