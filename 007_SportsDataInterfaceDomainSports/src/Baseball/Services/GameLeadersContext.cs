/*
 * Builds token prefixes for game leader pages in one stat category. Field 0 maps to the current
 * game itself, and each other field n maps to the nth overall leader in that category.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class GameLeadersContext : BaseballContext
    {
        public string StatCategory { get; }

        public GameLeadersContext(BaseballPageService pageService, BaseballDataService dataService, int matchIndex, string statCategory)
            : base(pageService, dataService)
        {
            StatCategory = statCategory;
        }

        #region Methods: Overrides

        public override string GetTokenPrefix(int fieldIndex)
        {
            switch (fieldIndex)
            {
                case 0: return @"currentgame";
                // Example: category "hits" and field 3 give currentgame.leaders.overall.hits3.
                default: return $@"currentgame.leaders.overall.{StatCategory}{fieldIndex}";
            }
        }

        #endregion
    }
}
