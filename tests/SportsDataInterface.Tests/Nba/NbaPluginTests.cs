using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Entities;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Projects;
using SportsDataInterface.Plugins.RenlavanNba.Services;
using StandIns;
using Xunit;

namespace SportsDataInterface.Tests.Nba
{
    /// <summary>
    /// The "Nba" collection hands every test here the same NbaWiring instance, so its state,
    /// including settings changes, carries from one test to the next.
    /// </summary>
    [Collection("Nba")]
    public class NbaPluginTests
    {
        private readonly NbaWiring _nba;

        public NbaPluginTests(NbaWiring nba) => _nba = nba;

        [Fact]
        public async Task Schedule_ListsTheDaysGamesWithSummerLeagueTagged()
        {
            // This fills ScheduledGames for GameDay from both the schedule API and NGSS, and both
            // requests are checked below.
            await _nba.DataService.PopulateSchedule(NbaWiring.GameDay);

            // The expected order puts the Summer League game first, with "(SL)" on both team
            // names, and the regular game g1 after it.
            Assert.Equal(new[] { ("1322400001", "New York Knicks (SL)", "Boston Celtics (SL)"), ("g1", "Knicks", "Celtics") },
                _nba.DataService.ScheduledGames.Select(x => (x.Id, x.AwayTeamName, x.HomeTeamName)));
            // The schedule API takes its key in the query string, while NGSS takes its key in an
            // x-api-key header on league 13.
            Assert.Contains(_nba.Web.Requests, x => x.Path == "/nba/production/v8/en/games/2024/10/22/schedule.json" && x.Query == "api_key=nba-key");
            Assert.Contains(_nba.Web.Requests, x => x.Host == "api.ngss.nba.com" && x.Path == "/Leagues/13/games" && x.Headers["x-api-key"] == "ngss-key");

            // Paging options join the day's query.
            await new ApiWrapper.Infrastructure.NgssApi.NgssNbaRepository("ngss-key").GetDailySchedule("13", NbaWiring.GameDay, limit: 5);
            // With limit 5 the query still begins with FromDateUtc and ends with "&Limit=5", so
            // the paging option is added after the date.
            Assert.Contains(_nba.Web.Requests, x => x.Path == "/Leagues/13/games" && x.Query.StartsWith("FromDateUtc=") && x.Query.EndsWith("&Limit=5"));
        }

        [Fact]
        public async Task GameLoad_GivesTeamsAndPlayerLinesFromTheSummary()
        {
            // With NGSS off, the teams, player lines and the single play come only from the game
            // summary.
            await _nba.StartGame(enableNgss: false);
            try
            {
                Assert.Equal("Knicks", _nba.Value("currentgame.away.nickname"));
                Assert.Equal("Hart", _nba.Value("currentgame.home.player0.lastname"));
                Assert.Equal(new[] { "8", "2", "3" }, new[] { "points", "3pm", "3pa" }.Select(x => _nba.Value("currentgame.home.player0.stats.game." + x)));
                Assert.Equal("Dee Hart makes three point jump shot", _nba.DataService.CurrentGameData.PlayByPlayEvents.Single().Description);
                // The play-by-play's shot is kept, credited to its player and team.
                Assert.Equal(("1", "Dee Hart"), (_nba.Value("currentgame.home.shots.game.fg.count"), _nba.Value("currentgame.home.shots.game.fg.shot1.player")));
            }
            finally
            {
                // The shared service is stopped even when an assert fails, so it is not left
                // running for later tests.
                _nba.DataService.Stop();
            }
        }

        [Fact]
        public async Task HistoricalSeasonLine_AddsTheGameToTheReportRow()
        {
            await _nba.StartGame(enableNgss: false);
            try
            {
                // The values are read in the order of the expected array, so "15.0" is matched
                // against points.pg.
                Assert.Equal(new[] { "158", "10", "15.0" }, new[] { "points", "gamesplayed", "points.pg" }.Select(x => _nba.Value("currentgame.home.player0.stats.season." + x)));
                Assert.Equal("7", _nba.Value("currentgame.away.player10.stats.season.points"));
            }
            finally
            {
                _nba.DataService.Stop();
            }
        }

        [Fact]
        public async Task NgssFeed_AppliesLiveMessages()
        {
            using var ngss = NgssStandIn.Start(0, Path.Combine(System.AppContext.BaseDirectory, "ngss-simulation.jsonl"));
            await _nba.StartGame(enableNgss: true, testUri: ngss.Uri);
            try
            {
                // Feed messages arrive after StartGame returns, so this test awaits the first
                // values before reading others with plain Value.
                Assert.Equal("3", await _nba.ValueWhen("currentgame.home.player0.stats.game.points", "3"));
                Assert.Equal("1", _nba.Value("currentgame.home.player0.stats.game.3pm"));
                Assert.Equal("11:30", await _nba.ValueWhen("currentgame.gameclock", "11:30"));
                Assert.Equal(("2", "1"), (await _nba.ValueWhen("currentgame.away.fouls", "2"), _nba.Value("currentgame.away.inbonus")));
                Assert.Equal("Dee Hart makes 3pt jumpshot", _nba.DataService.CurrentGameData.PlayByPlayEvents.Last().Description);
                Assert.Contains("\"apikey\": \"ngss-key\"", ngss.Received.First());
                // Records from the NGSS standings.
                var game = _nba.DataService.CurrentGameData;
                // The tuple is (home wins, home losses, away wins, away losses), taken from the
                // NGSS standings.
                Assert.Equal((3, 1, 1, 3), (game.HomeTeam.Wins, game.HomeTeam.Losses, game.AwayTeam.Wins, game.AwayTeam.Losses));
            }
            finally
            {
                _nba.DataService.Stop();
            }
        }

        [Fact]
        public async Task SimulationEndPoint_ReplaysItsFile()
        {
            // Single throws unless exactly one configured end point is named "Simulation".
            var simulation = _nba.Settings.NgssEndPoints.Single(x => x.Name == "Simulation");
            await _nba.StartGame(enableNgss: true, endPoint: simulation);
            try
            {
                Assert.Equal("3", await _nba.ValueWhen("currentgame.home.player0.stats.game.points", "3"));
                Assert.Equal("Zed", _nba.Value("currentgame.away.player10.firstname"));
            }
            finally
            {
                _nba.DataService.Stop();
            }
        }

        [Fact]
        public async Task NgssFeedThatCloses_LeavesTheScheduledGameFromTheRoster()
        {
            using var ngss = NgssStandIn.Start(0, Path.Combine(System.AppContext.BaseDirectory, "ngss-simulation.jsonl"), "other-key");
            await _nba.StartGame(enableNgss: true, testUri: ngss.Uri);
            try
            {
                var game = _nba.DataService.CurrentGameData;
                // Lineups taken from the roster are marked provisional, and the score stays at
                // "0".
                Assert.True(game.ProvisionalLineups);
                Assert.Equal(("Celtics", "0"), (_nba.Value("currentgame.home.nickname"), _nba.Value("currentgame.home.stats.game.points")));
                Assert.Equal(new[] { "Hart", "Park" }, game.HomeTeam.Players.Where(x => x.IsStarter).Select(x => x.Metadata.LastName));
            }
            finally
            {
                _nba.DataService.Stop();
            }
        }

        [Fact]
        public async Task GLeagueGame_ComesFromItsApiWithTheNgssSeasonLine()
        {
            // These settings shape the G League request checked below: "/nbdl/production/..." with
            // "api_key=nbdl-key".
            _nba.Settings.RenlavanNbdlApiKey = "nbdl-key";
            _nba.Settings.RenlavanNbdlApiKeyType = "production";
            // What the game tab's league choice does (the tab itself needs the WPF dispatcher).
            var sport = typeof(RenlavanNbaDataService).GetProperty(nameof(RenlavanNbaDataService.SportType));
            sport.SetValue(_nba.DataService, SportType.Nbdl);
            await _nba.StartGame(enableNgss: false);
            try
            {
                Assert.Equal(("Maine", "Hart"), (_nba.Value("currentgame.home.hometown"), _nba.Value("currentgame.home.player0.lastname")));
                Assert.Equal("158", _nba.Value("currentgame.home.player0.stats.season.points"));
                // An event before any score carries no points.
                Assert.Equal("Jump ball", _nba.DataService.CurrentGameData.PlayByPlayEvents.Single().Description);
                Assert.Contains(_nba.Web.Requests, x => x.Path == "/nbdl/production/v7/en/games/g1/summary.json" && x.Query == "api_key=nbdl-key");
                // The season line comes from NGSS league 20, season 22024, still using the NGSS
                // key.
                Assert.Contains(_nba.Web.Requests, x => x.Path == "/Leagues/20/seasons/22024/statistics/players" && x.Headers["x-api-key"] == "ngss-key");
            }
            finally
            {
                _nba.DataService.Stop();
                // SportType is put back to Nba so later tests in the shared collection load NBA
                // games.
                sport.SetValue(_nba.DataService, SportType.Nba);
            }
        }

        [Theory]
        [InlineData("SelectedGame", "100", 0, "away.nickname", "Knicks")]
        [InlineData("SelectedGamePlayer", "510", 1, "lastname", "Ames")]
        [InlineData("ConferenceStandings", "300", 2, "nickname", "Knicks")]
        [InlineData("ConferenceStandings", "300", 2, "confgb", "2")]
        [InlineData("ConferenceStandingsIst", "300", 2, "confgb", "-")]
        public async Task PageRequest_AnswersTheContextsTags(string context, string pageNumber, int fieldIndex, string tag, string expected)
        {
            // Both standings contexts fall to the default arm and use
            // NbaConferenceStandingsPageProperties.
            PageProperties properties = context switch
            {
                "SelectedGame" => new PageProperties(),
                "SelectedGamePlayer" => new PlayerPageProperties(),
                _ => new NbaConferenceStandingsPageProperties(),
            };
            // Sync runs first so that PageRangeMasks has an entry at index 0 to set.
            properties.Sync(null);
            // The mask keeps the page number's first digit, so "510" becomes "500" and "300" stays
            // "300".
            properties.PageRangeMasks[0].Mask = pageNumber.Substring(0, 1) + "00";
            // The page's ServiceId is what routes it to the NBA page service, and the assert below
            // checks that routing.
            var page = new Page { Type = PageType.Request, Context = new PageContext { ServiceId = _nba.PageService.Id, Name = context }, Properties = properties };
            page.Fields.Add(new Field { Tab = "t", Type = FieldType.Tag, Value = tag, Index = fieldIndex });

            await _nba.StartGame(enableNgss: false);
            try
            {
                // The result is keyed by field tab, so the field's answer is read under "t".
                var result = await DependencyManager.Instance.ResolveInstance<IRequestPageProcessor>().ProcessAsync(page, pageNumber);

                Assert.Same(_nba.PageService, PageServiceManager.Instance.GetPageService(page));
                Assert.Equal(expected, result["t"]);
            }
            finally
            {
                _nba.DataService.Stop();
            }
        }
    }
}
