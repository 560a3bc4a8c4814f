using SportsDataInterface.Domain.Sports.Baseball.Entities;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    /// <summary>
    /// contains information about the current game
    /// </summary>
    public class GameContext : BaseballContext
    {
        /// <summary>
        /// initializes a new instance of the game context
        /// class using the specified page service
        /// and data service
        /// </summary>
        /// <param name="pageService"></param>
        public GameContext(BaseballPageService pageService, BaseballDataService dataService) : base(pageService, dataService)
        {

        }

        /// <summary>
        /// gets the token prefix for the specified field
        /// using the current indexes
        /// </summary>
        /// <param name="fieldIndex"></param>
        /// <returns></returns>
        public override string GetTokenPrefix(int fieldIndex)
        {
            // Every field shares the game prefix. This context adds no field entities of its own,
            // so the base context supplies them.
            return "currentgame";
        }
    }
}
