/*
 * Tests that build each sport's sample game data and check the text that its tokenizer returns for
 * dotted tag paths through `GetValue`. `SportsTestData.Init` runs before every test, and the
 * `Sports` collection keeps these tests from running in parallel with others in that collection.
 * The uniform test changes a shared baseball setting and resets it afterwards.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using Xunit;

namespace SportsDataInterface.Tests.Sports
{
    /// <summary>Tag paths answered by each sport's tokenizer tree over a data service's small game.</summary>
    [Collection("Sports")]
    public class TokenizerTreeTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test case, so this setup runs before every row of
        /// every theory.
        /// </summary>
        public TokenizerTreeTests() => SportsTestData.Init();

        /// <summary>
        /// Each row is a separate case, and one path can add a format suffix: the same name comes
        /// back plain, with accents stripped, or with the apostrophe removed.
        /// </summary>
        [Theory]
        [InlineData("currentgame.period.number", "3")]
        [InlineData("currentgame.period.short", "3RD")]
        [InlineData("currentgame.periodclock.full", "4:05 3rd Quarter")]
        [InlineData("currentgame.gameclock", "4:05")]
        [InlineData("currentgame.away.citycode", "ATL")]
        [InlineData("currentgame.away.player10.fullname", "Zoë O'Brien")]
        [InlineData("currentgame.away.player10.fullname.noaccent", "Zoe O'Brien")]
        [InlineData("currentgame.away.player10.fullname.nospecial", "Zoë OBrien")]
        [InlineData("currentgame.away.starter1.jersey", "2")]   // starters in natural jersey order (2, 7, 10), not text order
        [InlineData("currentgame.away.stats.game.points", "29")]
        [InlineData("standings.conference1.team1.confgb", "-")]
        [InlineData("standings.conference1.team2.confgb", "4½")]
        [InlineData("standings.conference1.team2.wins", "25")]
        public void BasketballTreeAnswersTagPaths(string path, string expected)
        {
            var data = new SportsTestData.BasketballData();

            Assert.Equal(expected, data.DataTokenizer.GetValue(path));
        }

        [Theory]
        [InlineData("currentgame.inning.ordinal", "7th")]
        [InlineData("currentgame.inningformats.inningstate.abbv", "Bot")]
        [InlineData("currentgame.inningformats.customformat1", "Bot 7th")]
        [InlineData("currentgame.away.linescore2.runs", "2")]
        [InlineData("currentgame.home.linescore.hits", "10")]
        [InlineData("currentgame.away.player12.hitting.game.avg", ".667")]
        [InlineData("currentgame.home.lineup2.lastname", "Gray")]
        [InlineData("currentgame.currentdueup1.lastname", "Diaz")]   // in the bottom half the away side is due up next
        [InlineData("currentgame.away.dueup3.jersey", "5")]
        public void BaseballTreeAnswersTagPaths(string path, string expected)
        {
            var data = new SportsTestData.BaseballData();

            Assert.Equal(expected, data.DataTokenizer.GetValue(path));
        }

        [Fact]
        public void UniformOverrideSetting_GivesEveryBaseballPlayerNumber42()
        {
            // The settings manager comes from the shared dependency container, so a flag left on
            // here would be seen by later tests.
            var settings = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>().GetSettingsManager<BaseballSettingsManager>();
            // The data is built before the flag is turned on, so the test expects the override to
            // take effect when values are read.
            var data = new SportsTestData.BaseballData();

            settings.EnableJackieRobinsonUniformOverride = true;
            try
            {
                // One path is an away player and one a home lineup slot, so both teams are
                // covered.
                Assert.Equal(("42", "42"), (data.DataTokenizer.GetValue("currentgame.away.player12.jersey"), data.DataTokenizer.GetValue("currentgame.home.lineup2.jersey")));
            }
            finally
            {
                // This runs even when the assertion fails, which puts the shared setting back to
                // its default.
                settings.EnableJackieRobinsonUniformOverride = false;
            }
        }
    }
}
