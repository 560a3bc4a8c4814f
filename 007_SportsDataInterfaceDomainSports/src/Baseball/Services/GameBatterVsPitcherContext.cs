using SportsDataInterface.Domain.Sports.Baseball.Entities;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    /// <summary>
    /// contains information about the current game batter and pitcher
    /// </summary>
    public class GameBatterVsPitcherContext : BaseballContext
    {
        /// <summary>
        /// initializes a new instance of the game batter vs pitcher 
        /// context class using the specified page service
        /// and data service
        /// </summary>
        /// <param name="pageService"></param>
        public GameBatterVsPitcherContext(BaseballPageService pageService, BaseballDataService dataService) : base(pageService, dataService)
        {

        }

        /// <summary>
        /// gets the player entities for the specified field index
        /// </summary>
        /// <param name="fieldIndex"></param>
        /// <returns></returns>
        public override IEnumerable<object> GetFieldEntities(int fieldIndex)
        {
            // Field 1 is the batter and field 2 the pitcher. Any other field goes to the base
            // context.
            switch (fieldIndex)
            {
                // return the current batter
                case 1:
                    return CreateEntityList(GetCurrentBatter());

                // return the current pitcher
                case 2:
                    return CreateEntityList(GetCurrentPitcher());
            }

            // none available
            return base.GetFieldEntities(fieldIndex);
        }

        /// <summary>
        /// gets the token prefix for the specified field
        /// using the current indexes
        /// </summary>
        /// <param name="fieldIndex"></param>
        /// <returns></returns>
        public override string GetTokenPrefix(int fieldIndex)
        {
            // Keep these in step with GetFieldEntities. Field 1 is the batter, field 2 the
            // pitcher, and any other field uses the game itself.
            switch (fieldIndex)
            {
                // return the current batter
                case 1:
                    return "currentgame.currentbatter";

                // return the current pitcher
                case 2:
                    return "currentgame.currentpitcher";
            }

            // none available
            return "currentgame";
        }
    }
}
