using SportsDataInterface.Domain.Sports.Baseball.Entities;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    /// <summary>
    /// contains information about the current team dueups
    /// </summary>
    public class GameCurrentDueupContext : BaseballContext
    {
        /// <summary>
        /// initializes a new instance of the game dueup
        /// context class using the specified page service
        /// and data service
        /// </summary>
        /// <param name="pageService"></param>
        public GameCurrentDueupContext(BaseballPageService pageService, BaseballDataService dataService) : base(pageService, dataService)
        {

        }

        /// <summary>
        /// evaluates a variable
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override IEnumerable<object> EvaluateVariable(string name)
        {
            // Page.Players resolves to the dueup list. Any other name goes to the base context.
            switch (name)
            {
                case "Page.Players":
                    return GetEntities();
            }

            return base.EvaluateVariable(name);
        }

        /// <summary>
        /// gets the entity list for dueups
        /// </summary>
        /// <returns></returns>
        private IEnumerable<object> GetEntities()
        {
            var list = new List<object>();

            // Slots 1 to 3 are requested in order. Empty slots are left out, so the list may hold
            // fewer than three players, or none.
            for (int i = 1; i <= 3; i++)
            {
                var dueup = GetCurrentDueup(i - 1);
                if (dueup != null)
                {
                    list.Add(dueup);
                }
            }

            return CreateEntityList(list);
        }

        /// <summary>
        /// gets the player entities for the field index
        /// </summary>
        /// <param name="fieldIndex"></param>
        /// <returns></returns>
        public override IEnumerable<object> GetFieldEntities(int fieldIndex)
        {
            // Every field gets the full dueup list. The token prefix, not the list, picks the
            // slot.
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
            // Field N maps to currentdueupN. For example, field 2 gives
            // "currentgame.currentdueup2".
            return $"currentgame.currentdueup{fieldIndex}";
        }
    }
}
