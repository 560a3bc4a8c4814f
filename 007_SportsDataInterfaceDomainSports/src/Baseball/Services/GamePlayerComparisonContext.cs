/*
 * Builds token prefixes for comparing two players: field 1 refers to a player on the selected team
 * and field 2 to a player on the opposing team. One constructor picks the first player by lineup
 * slot and the second by jersey number; the other picks both by jersey number. Entities and
 * variables come from TeamContext.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class GamePlayerComparisonContext : TeamContext
    {
        private string _first;
        private string _second;

        public GamePlayerComparisonContext(BaseballPageService pageService, BaseballDataService dataService, int teamIndex, bool usePreferredTeam, int lineupSlot, string jerseyNumber)
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            // The lineup slot is appended without padding, so slot 4 becomes lineup4.
            _first = @"lineup" + lineupSlot;
            _second = @"player" + jerseyNumber;
        }

        public GamePlayerComparisonContext(BaseballPageService pageService, BaseballDataService dataService, int teamIndex, bool usePreferredTeam, string jerseyNumber1, string jerseyNumber2)
            : base(pageService, dataService, teamIndex, usePreferredTeam)
        {
            _first = @"player" + jerseyNumber1;
            _second = @"player" + jerseyNumber2;
        }

        #region Methods: Overrides

        public override string GetTokenPrefix(int fieldIndex)
        {
            var firstTeam = "";
            var secondTeam = "";
            // TeamIndex 0 puts away first and home second, and 1 swaps them. Any other index
            // leaves both strings empty, so the returned prefixes start with a dot.
            switch (TeamIndex)
            {
                case 0:
                    firstTeam = @"currentgame.away";
                    secondTeam = @"currentgame.home";
                    break;
                case 1:
                    firstTeam = @"currentgame.home";
                    secondTeam = @"currentgame.away";
                    break;
            }
            switch (fieldIndex)
            {
                // Example: team 1, lineup slot 4 and jersey "22" give currentgame.home.lineup4 for
                // field 1 and currentgame.away.player22 for field 2; any other field gives null.
                case 1: return firstTeam + @"." + _first;
                case 2: return secondTeam + @"." + _second;
            }
            return null;
        }

        #endregion
    }
}
