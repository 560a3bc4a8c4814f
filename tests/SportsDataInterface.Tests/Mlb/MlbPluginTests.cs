/*
 * Tests the MLB plugin against the game, schedule, standings, scoreboard and stats data the
 * MlbWiring fixture loads into its data service. Request pages and live inserts run through
 * PageServiceManager and the request page processor, and the tag browser through its view model.
 * Pages added to the shared project are removed in finally blocks so other tests' processing does
 * not find them. Requests recorded by the fixture's Web are checked for the stats API league, and
 * the schedule test reloads the fixture's day before it ends.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanMlb.Services;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure;
using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Common.ViewModels.TagBrowser;
using Xunit;

namespace SportsDataInterface.Tests.Mlb
{
    /// <summary>
    /// The "Mlb" collection shares one MlbWiring instance, and its loaded game, among all these
    /// tests.
    /// </summary>
    [Collection("Mlb")]
    public class MlbPluginTests
    {
        private readonly MlbWiring _mlb;

        public MlbPluginTests(MlbWiring mlb) => _mlb = mlb;

        /// <summary>
        /// Read again on each use from the data service's current game.
        /// </summary>
        private GameData Game => _mlb.DataService.CurrentGameData;

        /// <summary>
        /// Single throws if no player, or more than one, on the team has that last name.
        /// </summary>
        private Player Player(Team team, string lastName) => team.Players.Single(x => x.Metadata.LastName == lastName);

        /// <summary>A request page of the MLB page service in the project, answered for a page number as a CG request is.</summary>
        private async Task<RequestPageProcessorResult> RequestAsync(string context, string mask, params (int Index, string Tags)[] fields)
        {
            var page = new Page { Type = PageType.Request, Context = new PageContext { ServiceId = _mlb.PageService.Id, Name = context } };
            page.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = mask });
            foreach (var (index, tags) in fields)
                page.Fields.Add(new Field { Tab = index.ToString(), Index = index, Type = FieldType.Tag, Value = tags });
            var folder = new PageFolder { Name = context };
            folder.Pages.Add(page);
            _mlb.Project.ProjectContainer.PageFolders.Add(folder);
            try
            {
                return await DependencyManager.Instance.ResolveInstance<IRequestPageProcessor>().ProcessAsync(mask);
            }
            finally
            {
                _mlb.Project.ProjectContainer.PageFolders.Remove(folder);
            }
        }

        [Fact]
        public void Schedule_ListsTheDaysGamesByStartTime()
        {
            // "g2" is listed before "g1", ordered by start time, so Schedule[1] is "g1".
            Assert.Equal(new[] { "g2", "g1" }, _mlb.Schedule.Select(x => x.Id));
            var game = _mlb.Schedule[1];
            Assert.Equal(("t-nym", "New York Mets"), (game.AwayTeamId, game.AwayTeamName));
            Assert.Equal(("t-nyy", "New York Yankees"), (game.HomeTeamId, game.HomeTeamName));
            Assert.Equal("Yankee Stadium", game.Venue.Name);
        }

        [Fact]
        public void Game_LoadsTeamsAtBatsAndScore()
        {
            Assert.Equal(("t-nym", "t-nyy"), (Game.AwayTeamId, Game.HomeTeamId));
            Assert.Equal(("NYM", "Mets"), (Game.AwayTeam.Metadata.Id, Game.AwayTeam.Metadata.Name));
            Assert.Equal(("NYY", "Yankees"), (Game.HomeTeam.Metadata.Id, Game.HomeTeam.Metadata.Name));
            Assert.Equal((1, 0), (Game.AwayScore, Game.HomeScore));
            Assert.Equal("Bottom 1", Game.Status);

            var atBat = Player(Game.AwayTeam, "Lindor").GamePerformance.Hitting.RecordedAtBats.Single();
            Assert.Equal((AtBatType.Single, 1, true), (atBat.Type, atBat.Inning, atBat.IsOfficial));
            Assert.Equal((0, 1), (atBat.CountBalls, atBat.CountStrikes));   // the count before its last pitch
            // Cole, the home pitcher, is expected to have two recorded pitches.
            Assert.Equal(2, Player(Game.HomeTeam, "Cole").GamePerformance.Pitching.RecordedPitches.Count);
            Assert.Equal(("Judge", "Senga"), (Game.CurrentHitter.Metadata.LastName, Game.CurrentPitcher.Metadata.LastName));
        }

        [Fact]
        public async Task GamePage_AnswersTheGamesTags()
        {
            // Space-separated tags give space-joined values; braced tags sit in literal text, so
            // the runs give "1-0".
            var result = await RequestAsync("SelectedGame", "100", (1, "away.nickname home.nickname"), (2, "{away.linescore.runs}-{home.linescore.runs}"), (3, "status count.outs"));

            Assert.Equal("Mets Yankees", result["1"]);
            Assert.Equal("1-0", result["2"]);
            // "Bottom 1" is the status and the final "1" is count.outs.
            Assert.Equal("Bottom 1 1", result["3"]);
        }

        [Fact]
        public async Task BatterVsPitcherPage_AnswersTheCurrentBatterAndPitcher()
        {
            // Both fields ask for the same tags; field 1 answers the current batter and field 2
            // the current pitcher.
            var result = await RequestAsync("SelectedGameBatterVsPitcher", "200", (1, "fullname jersey"), (2, "fullname jersey"));

            Assert.Equal("Aaron Judge 99", result["1"]);
            Assert.Equal("Kodai Senga 34", result["2"]);
        }

        [Fact]
        public void Standings_AddTheLeaguesWildcard()
        {
            var al = _mlb.DataService.SeasonStandings.Conferences.Single(x => x.ConferenceMetadata.Id == "AL");
            // The first division is East and the last is the added wildcard division.
            var (east, wildcards) = (al.Divisions.First(), al.Divisions.Last());

            Assert.Equal(new[] { "East", "American League Wildcard" }, al.Divisions.Select(x => x.DivisionMetadata.Name));
            Assert.Equal(new[] { "Yankees", "Orioles", "Red Sox", "Rays" }, east.Teams.Select(x => x.Metadata.Name));
            Assert.Equal(("NYY", 50, 35), (east.Teams.First().Metadata.Id, east.Teams.First().Wins, east.Teams.First().Losses));
            // The Yankees lead East and are absent from the wildcard list.
            Assert.Equal(new[] { "Orioles", "Red Sox", "Rays" }, wildcards.Teams.Select(x => x.Metadata.Name));
            var first = wildcards.Teams.First();
            Assert.Equal((1, 2, -6.0), (first.WildcardRank, first.PostseasonRank, first.WildcardGamesBehind));   // games behind the third wildcard
        }

        [Fact]
        public void HistoricalSplits_ComeFromTheSeasonReport()
        {
            var tokens = _mlb.DataService.DataTokenizer;

            // The current batter is Judge, and 30 season home runs reappear in the live-insert
            // test.
            Assert.Equal("30", tokens.GetValue("currentgame.currentbatter.hitting.season.hr"));
            Assert.Equal("37", tokens.GetValue("currentgame.currentbatter.hitting.lastseason.hr"));
        }

        [Fact]
        public void Scoreboard_HoldsTheDaysOtherGames()
        {
            var tokens = _mlb.DataService.DataTokenizer;

            // game1 is the first other game, so numbering starts at 1.
            Assert.Equal("1", tokens.GetValue("scoreboard.league.totalgames"));
            Assert.Equal(("Orioles", "Red Sox"), (tokens.GetValue("scoreboard.league.game1.away.nickname"), tokens.GetValue("scoreboard.league.game1.home.nickname")));
        }

        [Fact]
        public void Start_CachesTheYearsSchedulesThatAnswer()
        {
            // Schedules are cached under _cache/2024 beside the test binaries.
            string cache = Path.Combine(AppContext.BaseDirectory, "_cache", "2024");

            Assert.Contains("\"g1\"", File.ReadAllText(Path.Combine(cache, "season_schedule.json")));
            // Not served: nothing is written, so the next start asks again.
            Assert.False(File.Exists(Path.Combine(cache, "preseason_schedule.json")));
        }

        [Fact]
        public async Task StatsApiLeague_GivesItsScheduleAndLiveFeed()
        {
            // As the game tab does with exhibition games on: the stats API's sports, one chosen, its day's games.
            var service = new RenlavanMlbDataService(new RenlavanMlbSettingsManager());
            await service.PopulateLeagues(true);
            service.SelectedSportLeague = service.SportLeagues.Single(x => x.Alias == "AAA");
            await service.PopulateSchedule(new DateTime(2024, 7, 4));

            var scheduled = service.ScheduledGames.Single();
            Assert.Equal(("745001", "Toledo Mud Hens", "Durham Bulls"), (scheduled.Id, scheduled.AwayTeamName, scheduled.HomeTeamName));
            // The request log shows the stats API host was queried with the selected league's
            // sportId first in the query.
            Assert.Contains(_mlb.Web.Requests, x => x.Host == "statsapi.mlb.com" && x.Query.StartsWith("sportId=11&"));
            // The live feed comes from the static provider by the scheduled game's id.
            var game = await MlbApiDataProvider.GetGameData(scheduled.Id);
            Assert.Equal(("Mud Hens", "Bulls", "Top 1"), (game.AwayTeam.Metadata.Name, game.HomeTeam.Metadata.Name, game.Status));
            Assert.Equal(("Keith", "Baz", 1), (game.CurrentHitter.Metadata.LastName, game.CurrentPitcher.Metadata.LastName, game.CountOuts));
        }

        [Fact]
        public async Task TagBrowser_ShowsThePageContextsTagsAtThePagesNumber()
        {
            // Installs a plain SynchronizationContext as the UI context before the view model is
            // built.
            UiThreadManager.Init(new SynchronizationContext());
            var page = new Page { Type = PageType.Request, Context = new PageContext { ServiceId = _mlb.PageService.Id, Name = "SelectedGameCurrentBatter" } };
            page.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "200" });
            var field = new Field { Tab = "1", Index = 1 };
            page.Fields.Add(field);
            var folder = new PageFolder { Name = "Browse" };
            folder.Pages.Add(page);
            _mlb.Project.ProjectContainer.PageFolders.Add(folder);
            try
            {
                var browser = new TagBrowserViewModel(field);
                // Polls up to 250 times at 20 ms, about five seconds, for the browser to fill
                // SelectedTagObject; the loop stops as soon as it is set.
                for (int i = 0; i < 250 && browser.SelectedTagObject == null; i++)
                    await Task.Delay(20);

                // The mask "200" is read as a single-number range from 200 to 200.
                Assert.Equal((200, 200), (browser.PageNumbers.Single().Minimum, browser.PageNumbers.Single().Maximum));
                Assert.Equal(new[] { "currentgame.currentbatter", "page", "field" }, browser.TagObjects.Take(3).Select(x => x.Name));
                var context = browser.SelectedTagObject;
                Assert.Equal("Page Context", context.Label);
                // Choosing "lastname" in the page context sets the tag path and shows the current
                // batter, Judge.
                browser.SelectedTagValue = context.TagValues.Single(x => x.Name == "lastname");
                Assert.Equal(("lastname", "Judge"), (browser.SelectedTagPath, browser.SelectedTagValue.Value));
            }
            finally
            {
                _mlb.Project.ProjectContainer.PageFolders.Remove(folder);
            }
        }

        [Fact]
        public async Task LiveInsert_PlayerAndHittingFiltersGiveTheOperatorsChoice()
        {
            var page = new Page { Type = PageType.LiveInsert, LiveInsertPage = "600", LiveInsertTemplate = "Stat" };
            page.UserElements.Add(new UserElement { Name = "players", Type = "BaseballPlayerFilter", ServiceId = _mlb.PageService.Id });
            page.UserElements.Add(new UserElement { Name = "hitting", Type = "BaseballHittingFilter", ServiceId = _mlb.PageService.Id });
            page.Fields.Add(new Field { Tab = "1", Type = FieldType.Tag, Value = "players:count players:selected1.lastname" });
            page.Fields.Add(new Field { Tab = "2", Type = FieldType.Tag, Value = "{hitting:selectedcategory1.full}: {hitting:sources.players.selected1.stat1}" });
            // Kept cast so the split and category can be chosen from the filter's own data.
            var hitting = (StatFilterState)page.UserElements[1].State;

            ((PlayerFilterState)page.UserElements[0].State).SelectPlayer(Player(Game.HomeTeam, "Judge"));
            hitting.SelectSplit(hitting.GetData().Splits.Single(x => x.Name == "season"));
            hitting.SelectCategory(hitting.GetData().Categories.Single(x => x.Name == "hr"));
            await PageServiceManager.Instance.ProcessLiveInsert(page);

            var result = PageServiceManager.Instance.GetLiveInsertProcessorResult(page);
            // One player is selected, Judge, and his season home-run count of 30 fills the hitting
            // stat.
            Assert.Equal(("1 Judge", "Home Runs: 30"), (result["1"], result["2"]));
        }

        [Fact]
        public void PlayerFilter_PastTheTotalLimit_DropsTheEarliestPickAlsoWhenOrderedByTeam()
        {
            var element = new UserElement { Name = "players", Type = "BaseballPlayerFilter", ServiceId = _mlb.PageService.Id };
            var properties = (PlayerFilterProperties)element.Properties;
            (properties.OrderByTeam, properties.MaximumAwayPlayers, properties.MaximumHomePlayers, properties.MaximumTotalPlayers) = (true, 2, 2, 2);
            var state = (PlayerFilterState)element.State;

            // Ordered by team, the away pick Lindor stands first, but Judge was picked first.
            foreach (var (team, lastName) in new[] { (Game.HomeTeam, "Judge"), (Game.AwayTeam, "Lindor"), (Game.HomeTeam, "Cole") })
                state.SelectPlayer(Player(team, lastName));

            // The third pick exceeds the total of two, so Judge, picked first, is dropped; Lindor
            // then Cole remain in team order.
            Assert.Equal(new[] { "Lindor", "Cole" }, state.GetData().SelectedPlayers.Select(x => ((Player)x).Metadata.LastName));
        }

        [Fact]
        public async Task Schedule_WhenTheApiAnswers404_IsEmptyAndTheErrorLogged()
        {
            // Entries are read from the event, as the feed's timer keeps logging.
            var errors = new ConcurrentQueue<string>();
            // Only error entries are kept; a ConcurrentQueue takes them because the handler may
            // run on the feed's timer thread.
            EventHandler<LogEntryEventArgs> logged = (s, e) => { if (e.Entry.IsError) errors.Enqueue(e.Entry.Message); };
            LogManager.Instance.LogEntryAdded += logged;
            try
            {
                // The fixture's web answers this date with a 404; the asserts expect an empty
                // schedule and a logged error naming it.
                await _mlb.DataService.PopulateSchedule(new DateTime(2024, 7, 5));

                Assert.Empty(_mlb.DataService.ScheduledGames);
                Assert.Contains(errors, x => x.StartsWith("Unable to update game schedule") && x.Contains("404"));
            }
            finally
            {
                LogManager.Instance.LogEntryAdded -= logged;
                // Reloads the fixture's day so later tests see the schedule again.
                await _mlb.DataService.PopulateSchedule(new DateTime(2024, 7, 4));
            }
        }
    }
}
