/*
 * Checks how a page's range masks and a requested page number pick entities. SportsTestData.Page
 * builds a request page with masks, and the sport's page service turns the number into context
 * data. Each test then checks the context's token prefix, the tokenizer value under that prefix
 * and the Page.* variable's entity against each other. Basketball covers player and conference
 * standings pages, and baseball covers player comparison, lineup slot and current due-up pages,
 * all on the small games SportsTestData builds.
 */
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Projects;
using SportsDataInterface.Domain.Sports.Common.Projects;
using Xunit;
using Bb = SportsDataInterface.Domain.Sports.Baseball.Entities;
using Bk = SportsDataInterface.Domain.Sports.Basketball.Entities;

namespace SportsDataInterface.Tests.Sports
{
    /// <summary>
    /// A requested page number, matched against a page's masks, gives a sport context whose token prefixes
    /// and Page.* variables name the same entities.
    /// </summary>
    [Collection("Sports")]
    public class PageContextTests
    {
        public PageContextTests() => SportsTestData.Init();

        /// <summary>
        /// With masks 500 and 600, 510 takes the first mask and jersey 10, the away O'Brien. 611
        /// takes the second and jersey 11, the home Park.
        /// </summary>
        [Theory]
        [InlineData("510", "currentgame.away.player10", "O'Brien")]   // first mask: away team, block: jersey
        [InlineData("611", "currentgame.home.player11", "Park")]
        public void BasketballPlayerPage(string pageNumber, string prefix, string lastName)
        {
            var data = new SportsTestData.BasketballData();
            var page = SportsTestData.Page("SelectedGamePlayer", new PlayerPageProperties(), "500", "600");

            var context = new SportsTestData.BasketballPages(data).GetPageContextData(page, pageNumber).ContextData;

            Assert.Equal(prefix, context.GetTokenPrefix(1));
            Assert.Equal(lastName, data.DataTokenizer.GetValue(prefix + ".lastname"));
            // Page.Player yields exactly one entity, the same player the prefix names.
            Assert.Equal(lastName, ((Bk.Player)context.EvaluateVariable("Page.Player").Single()).Metadata.LastName);
        }

        [Fact]
        public void BasketballConferenceStandingsPage()
        {
            var data = new SportsTestData.BasketballData();
            var page = SportsTestData.Page("ConferenceStandings", new TeamPageProperties(), "300", "301");

            // 300 matches the first mask, token index 2 is the second team of the first
            // conference, and Page.Teams lists the teams in standings order.
            var context = new SportsTestData.BasketballPages(data).GetPageContextData(page, "300").ContextData;

            Assert.Equal("standings.conference1.team2", context.GetTokenPrefix(2));
            Assert.Equal(new[] { "Celtics", "Hawks" }, context.EvaluateVariable("Page.Teams").Cast<Bk.Team>().Select(x => x.Metadata.Name));
        }

        /// <summary>
        /// 71223 is mask 7 then blocks 12 and 23: away 12 Diaz and home 23 Ford. Mask 8 puts home
        /// first, so 80923 gives home 9 Gray and away 23, a jersey the Mets lack, so its last name
        /// is empty. LineupSlotVsPlayer 7344 reads away lineup slot 3, Ito, and home 44, Hill.
        /// </summary>
        [Theory]
        [InlineData(PlayerComparisonType.PlayerVsPlayer, "71223", "currentgame.away.player12", "currentgame.home.player23", "Diaz", "Ford")]
        [InlineData(PlayerComparisonType.PlayerVsPlayer, "80923", "currentgame.home.player09", "currentgame.away.player23", "Gray", "")]
        [InlineData(PlayerComparisonType.LineupSlotVsPlayer, "7344", "currentgame.away.lineup3", "currentgame.home.player44", "Ito", "Hill")]
        public void BaseballPlayerComparisonPage(PlayerComparisonType type, string pageNumber, string first, string second, string firstName, string secondName)
        {
            var data = new SportsTestData.BaseballData();
            var properties = new PlayerComparisonPageProperties { ComparisonType = type };
            // Masks are the leading digit padded with zeros to BlockSize + 1 characters, so their
            // length follows the comparison type.
            var page = SportsTestData.Page("SelectedGamePlayerComparison", properties, "7".PadRight(properties.BlockSize + 1, '0'), "8".PadRight(properties.BlockSize + 1, '0'));

            var context = new SportsTestData.BaseballPages(data).GetPageContextData(page, pageNumber).ContextData;

            Assert.Equal(new[] { first, second }, new[] { context.GetTokenPrefix(1), context.GetTokenPrefix(2) });
            Assert.Equal(firstName, data.DataTokenizer.GetValue(first + ".lastname"));
            Assert.Equal(secondName, data.DataTokenizer.GetValue(second + ".lastname"));
        }

        [Theory]
        [InlineData("42", "currentgame.away.lineup2", "Ruiz")]
        [InlineData("53", "currentgame.home.lineup3", "Hill")]
        public void BaseballLineupSlotPage(string pageNumber, string prefix, string lastName)
        {
            var data = new SportsTestData.BaseballData();
            // One lineup slot per page: 42 is away slot 2 (Ruiz, order 2) and 53 is home slot 3
            // (Hill).
            var page = SportsTestData.Page("SelectedGameLineups", new LineupsPageProperties { AssignOneEntryPerPage = true }, "40", "50");
            var pages = new SportsTestData.BaseballPages(data);

            var context = pages.GetPageContextData(page, pageNumber).ContextData;

            Assert.Equal(prefix, context.GetTokenPrefix(1));
            Assert.Equal(lastName, ((Bb.Player)context.EvaluateVariable("Page.Players").Single()).Metadata.LastName);
            Assert.Null(pages.GetPageContextData(page, "40"));   // slot 0 is below the page's minimum block
        }

        [Fact]
        public void BaseballCurrentDueupsPage()
        {
            // The game is in the bottom of the 7th, so the home Cubs are batting.
            var data = new SportsTestData.BaseballData();
            var page = SportsTestData.Page("SelectedGameCurrentDueups", new PageProperties(), "900");

            var context = new SportsTestData.BaseballPages(data).GetPageContextData(page, "900").ContextData;

            // The batting team's next three, from its first due-up slot on.
            Assert.Equal(new[] { "Ford", "Gray", "Hill" }, context.EvaluateVariable("Page.Players").Cast<Bb.Player>().Select(x => x.Metadata.LastName));
            Assert.Equal("currentgame.currentdueup1", context.GetTokenPrefix(1));
        }
    }
}
