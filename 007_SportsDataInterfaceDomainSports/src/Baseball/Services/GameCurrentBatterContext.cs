using SportsDataInterface.Domain.Sports.Baseball.Entities;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    /// <summary>
    /// contains information about the current batter
    /// </summary>
    public class GameCurrentBatterContext : BaseballContext
    {
        /// <summary>
        /// initializes a new instance of the game current batter context
        /// class using the specified page service
        /// and data service
        /// </summary>
        /// <param name="pageService"></param>
        public GameCurrentBatterContext(BaseballPageService pageService, BaseballDataService dataService) : base(pageService, dataService)
        {

        }

        /// <summary>
        /// evaluates a variable
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override IEnumerable<object> EvaluateVariable(string name)
        {
            // Page.Player resolves to the current batter. Any other name goes to the base context.
            switch (name)
            {
                case "Page.Player":
                    return CreateEntityList(GetCurrentBatter());
            }

            return base.EvaluateVariable(name);
        }

        /// <summary>
        /// gets the player entities for the specified field index
        /// </summary>
        /// <param name="fieldIndex"></param>
        /// <returns></returns>
        public override IEnumerable<object> GetFieldEntities(int fieldIndex)
        {
            // Every field index gets the same batter, so fieldIndex is ignored here and in the
            // prefix.
            return CreateEntityList(GetCurrentBatter());
        }

        /// <summary>
        /// gets the token prefix for the specified field
        /// using the current indexes
        /// </summary>
        /// <param name="fieldIndex"></param>
        /// <returns></returns>
        public override string GetTokenPrefix(int fieldIndex)
        {
            return "currentgame.currentbatter";
        }
    }
}
