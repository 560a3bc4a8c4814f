/*
 * Builds token prefixes for one team's leaders in a stat category: field 0 refers to the team
 * itself and field n to its nth leader.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class GameTeamLeadersContext : TeamContext
    {
        public string StatCategory { get; }

        public GameTeamLeadersContext(BaseballPageService pageService, BaseballDataService dataService, int teamIndex, bool usePreferredTeam, string statCategory)
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            StatCategory = statCategory;
        }

        #region Methods: Overrides

        public override string GetTokenPrefix(int fieldIndex)
        {
            switch (TeamIndex)
            {
                case 0:
                case 1:
                    // Example: home team, category "hits" and field 2 give
                    // currentgame.leaders.home.hits2, while field 0 gives currentgame.home. Team
                    // indexes other than 0 and 1 give null.
                    var teamString = (TeamIndex == 0) ? @"away" : @"home";
                    switch (fieldIndex)
                    {
                        case 0: return @"currentgame." + teamString;
                        default: return $@"currentgame.leaders.{teamString}.{StatCategory}{fieldIndex}";
                    }
                default: return null;
            }
        }

        #endregion
    }
}
