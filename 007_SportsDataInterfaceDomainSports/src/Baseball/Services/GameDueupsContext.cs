using SportsDataInterface.Domain.Sports.Baseball.Entities;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    /// <summary>
    /// contains information about the team dueups
    /// </summary>
    public class GameDueupsContext : TeamContext
    {
        /// <summary>
        /// initializes a new instance of the game dueups context class using
        /// the specified page service, data service, team index, and
        /// dueup slot
        /// </summary>
        /// <param name="pageService"></param>
        /// <param name="dataService"></param>
        /// <param name="usePreferredTeam"></param>
        /// <param name="slot"></param>
        public GameDueupsContext(BaseballPageService pageService, BaseballDataService dataService, int teamIndex, bool usePreferredTeam, int slot) : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            // 0 means all dueups. Any other value selects that one slot.
            Slot = slot;
        }

        /// <summary>
        /// gets the dueup slot
        /// </summary>
        public int Slot { get; }

        /// <summary>
        /// gets the entity items
        /// </summary>
        /// <returns></returns>
        private IEnumerable<object> GetEntities()
        {
            // no slot specified, use all dueups
            if (Slot == 0)
            {
                var list = new List<object>();

                // Slots 0 to 2 are requested. Empty slots are left out, so the list may hold fewer
                // than three players.
                for (int i = 0; i < 3; i++)
                {
                    var player = GetPlayerByDueupSlot(TeamIndex, i);
                    if (player != null)
                    {
                        list.Add(player);
                    }
                }

                return CreateEntityList(list);
            }

            // return the specified dueup
            return CreateEntityList(GetPlayerByDueupSlot(TeamIndex, Slot - 1));
        }

        /// <summary>
        /// evaluates the variable and returns
        /// the list of matching object
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override IEnumerable<object> EvaluateVariable(string name)
        {
            switch (name)
            {
                case "Page.Players":
                    return GetEntities();
            }

            return base.EvaluateVariable(name);
        }

        /// <summary>
        /// gets the entity list for the specified field
        /// </summary>
        /// <param name="fieldIndex"></param>
        /// <returns></returns>
        public override IEnumerable<object> GetFieldEntities(int fieldIndex)
        {
            return GetEntities();
        }

        /// <summary>
        /// gets the token prefix for the specified field
        /// using the current indexes
        /// </summary>
        /// <param name="fieldIndex"></param>
        /// <returns></returns>
        public override string GetTokenPrefix(int fieldIndex)
        {
            // A fixed slot overrides the field index. With slot 0, the field index picks the
            // dueup.
            var i = Slot == 0 ? fieldIndex : Slot;

            // default to access to the game
            string prefix;

            // determine whether to include home or away dueups
            switch (TeamIndex)
            {
                // away team
                case 0:
                    prefix = "currentgame.away";
                    break;

                // home team
                case 1:
                    prefix = "currentgame.home";
                    break;

                // not home or away
                default:
                    // Team indexes other than 0 and 1 have no prefix, so null is returned.
                    return null;
            }

            // determine whether to include specific dueup
            if (i > 0)
            {
                // An index of 0 or less leaves the team prefix alone. For example, TeamIndex 1,
                // Slot 0, field 2 gives "currentgame.home.dueup2". TeamIndex 0, Slot 3 gives
                // "currentgame.away.dueup3" for every field.
                prefix += $".dueup{i}";
            }

            return prefix;
        }
    }
}
