/*
 * Sets up what the sports tests share. Init registers the configuration container, the settings
 * managers and an in-memory project manager in DependencyManager, and Page builds request pages
 * with range masks. The rest builds one fixed basketball game with standings and one baseball
 * game. Each sport gets a data service that returns its game, a root tokenizer that publishes it
 * under currentgame (and standings), and a page service that registers the contexts the tests ask
 * for. Players and teams are linked back to their game before totals are computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;
using Xunit;
using Bb = SportsDataInterface.Domain.Sports.Baseball;
using Cm = SportsDataInterface.Domain.Sports.Common;
using Bk = SportsDataInterface.Domain.Sports.Basketball;

namespace SportsDataInterface.Tests.Sports
{
    /// <summary>
    /// The sports tests read process-wide managers that other test groups replace, so they run in one
    /// collection, apart from the others.
    /// </summary>
    [CollectionDefinition("Sports", DisableParallelization = true)]
    public class SportsCollection { }

    /// <summary>
    /// What the program (App) has in place before 007 runs: the settings managers in a configuration
    /// container and a project manager (here with an empty project in memory) in DependencyManager;
    /// and one small game of each sport with its data service and page service.
    /// </summary>
    public static class SportsTestData
    {
        /// <summary>
        /// Safe to call from many constructors. A ConfigurationContainer is created and registered
        /// only when none is resolved, and an IConfigurationContainer of another type is replaced.
        /// Both settings managers are added on every call.
        /// </summary>
        public static void Init()
        {
            if (!(DependencyManager.Instance.ResolveInstance<IConfigurationContainer>() is ConfigurationContainer configuration))
                DependencyManager.Instance.RegisterInstance<IConfigurationContainer>(configuration = new ConfigurationContainer());
            configuration.AddSettingsManager<GlobalSettingsManager>();
            configuration.AddSettingsManager<Bb.Configuration.BaseballSettingsManager>();

            // A project manager already registered elsewhere is kept.
            if (DependencyManager.Instance.ResolveInstance<IProjectManager>() == null)
                DependencyManager.Instance.RegisterInstance<IProjectManager>(new SportsDataInterface.Tests.Common.MemoryProjectManager());
        }

        /// <summary>A page of the given context with its range masks, as a project holds it.</summary>
        public static Page Page(string context, PageProperties properties, params string[] masks)
        {
            // Masks fill PageRangeMasks by position after Sync(null) has run: the first string
            // goes to entry 0.
            properties.Sync(null);
            for (int i = 0; i < masks.Length; i++)
                properties.PageRangeMasks[i].Mask = masks[i];
            // Only the context name is set, and it has to match a name the page service
            // registered, such as SelectedGamePlayer.
            return new Page { Type = PageType.Request, Context = new PageContext { Name = context }, Properties = properties };
        }

        // ---- Basketball: Hawks (away) at Celtics (home), 3rd quarter, 4:05 left ----

        private static Bk.Entities.Player BkPlayer(string jersey, string first, string last, bool starter, int points) => new Bk.Entities.Player
        {
            Id = "p" + jersey,
            Metadata = new Bk.Entities.Metadata.PlayerMetadata { Id = "p" + jersey, FirstName = first, LastName = last, JerseyNumber = jersey },
            IsStarter = starter,
            Periods = new List<Bk.Entities.Performance> { new Bk.Entities.Performance { Period = 1, Points = points, FieldGoalsMade = points / 2, FieldGoalsAttempted = points } }
        };

        /// <summary>
        /// Every team gets 3 fouls, and BasketballGame links the team's GameData afterwards.
        /// </summary>
        private static Bk.Entities.Team BkTeam(string id, string market, string name, string alias, params Bk.Entities.Player[] players) => new Bk.Entities.Team
        {
            Metadata = new Bk.Entities.Metadata.TeamMetadata { Id = id, Market = market, Name = name, Alias = alias },
            Players = players,
            Fouls = 3,
        };

        /// <summary>
        /// Period 3 with 245 seconds (4:05) left. The away Hawks wear 10, 2, 7 and 33 and the home
        /// Celtics 0 and 11, the jerseys player pages resolve. Each player has one period-1 line
        /// with field goals made at half the points by integer division: 5 points gives 2 of 5.
        /// </summary>
        public static Bk.Entities.GameData BasketballGame()
        {
            var game = new Bk.Entities.GameData
            {
                Id = "g1",
                ScheduledDateTime = new DateTime(2026, 1, 5, 19, 30, 0),
                IsInProgress = true,
                PeriodNumber = 3,
                GameClock = TimeSpan.FromSeconds(245),
                AwayTeam = BkTeam("atl", "Atlanta", "Hawks", "ATL",
                    BkPlayer("10", "Zoë", "O'Brien", true, 12), BkPlayer("2", "Ann", "Lee", true, 8), BkPlayer("7", "Bo", "Reed", true, 5), BkPlayer("33", "Cy", "Moss", false, 4)),
                HomeTeam = BkTeam("bos", "Boston", "Celtics", "BOS", BkPlayer("0", "Dee", "Hart", true, 20), BkPlayer("11", "Eli", "Park", false, 6)),
            };
            // Players point back to the game before UpdateTotals runs, so the game is fully linked
            // when totals are computed.
            foreach (var team in new[] { game.AwayTeam, game.HomeTeam })
                foreach (var player in team.Players)
                    player.GameData = game;
            game.AwayTeam.GameData = game.HomeTeam.GameData = game;
            game.UpdateTotals();
            return game;
        }

        /// <summary>
        /// One Eastern conference with one Southeast division holding both teams, in the order
        /// Page.Teams returns them.
        /// </summary>
        public static Bk.Entities.Standings.SeasonStandings BasketballStandings() => new Bk.Entities.Standings.SeasonStandings
        {
            Conferences = new[]
            {
                new Bk.Entities.Standings.ConferenceStandings
                {
                    ConferenceMetadata = new Bk.Entities.Metadata.ConferenceMetadata { Id = "east", Name = "Eastern" },
                    Divisions = new[]
                    {
                        new Bk.Entities.Standings.DivisionStandings
                        {
                            DivisionMetadata = new Bk.Entities.Metadata.DivisionMetadata { Id = "se", Name = "Southeast" },
                            Teams = new[]
                            {
                                BkStandingsTeam("bos", "Celtics", 30, 10, 1, 0),
                                BkStandingsTeam("atl", "Hawks", 25, 14, 2, 4.5),
                            }
                        }
                    }
                }
            }
        };

        /// <summary>
        /// The same rank fills conference, division and league rank. The Celtics are 30-10, rank 1,
        /// 0 behind, and the Hawks 25-14, rank 2, 4.5 behind.
        /// </summary>
        private static Bk.Entities.Standings.TeamStandings BkStandingsTeam(string id, string name, int wins, int losses, int rank, double gamesBehind) => new Bk.Entities.Standings.TeamStandings
        {
            Metadata = new Bk.Entities.Metadata.TeamMetadata { Id = id, Name = name },
            Wins = wins,
            Losses = losses,
            ConferenceRank = rank,
            DivisionRank = rank,
            LeagueRank = rank,
            ConferenceGamesBehind = gamesBehind,
        };

        /// <summary>
        /// Answers from the fixed game: current game, schedule and scoreboard are all that one
        /// game, and populating a schedule does nothing.
        /// </summary>
        public class BasketballData : Bk.Services.BasketballDataService
        {
            /// <summary>
            /// Settable, so a test can swap the game, and everything below reads this property.
            /// </summary>
            public Bk.Entities.GameData Game { get; set; } = BasketballGame();
            public override string Name => "Test basketball";
            public override string Namespace => "nba";
            /// <summary>
            /// A new root tokenizer on each read, so tokens always reflect the current Game.
            /// </summary>
            public override Tokenizer DataTokenizer => new BasketballRoot(this);
            public override Bk.Entities.GameData CurrentGameData => Game;
            public override Bk.Entities.Standings.SeasonStandings SeasonStandings { get; } = BasketballStandings();
            public override IEnumerable<Cm.Entities.ScheduledGame> ScheduledGames => new[] { Game };
            public override IEnumerable<Bk.Entities.GameData> ScoreboardData => new[] { Game };
            public override int[] SeasonYears => new[] { 2025, 2026 };
            public override Task PopulateSchedule(DateTime gameDate) => Task.CompletedTask;
            /// <summary>
            /// Start fetches nothing and only raises the loaded event.
            /// </summary>
            public override void Start() => OnGameDataLoaded();
            public override void Stop() { }
        }

        /// <summary>The roots a plugin's data tokenizer gives.</summary>
        public class BasketballRoot : BaseTokenizer
        {
            private readonly BasketballData _data;
            public BasketballRoot(BasketballData data) { _data = data; }
            /// <summary>
            /// Reads CurrentGameData on every access, so currentgame tokens follow whatever game
            /// the service holds.
            /// </summary>
            [TokenObject("currentgame")] public Bk.Tokens.GameDataTokenizer Game => new Bk.Tokens.GameDataTokenizer(_data, _data.CurrentGameData);
            [TokenObject("standings")] public Bk.Tokens.StandingsTokenizer Standings => new Bk.Tokens.StandingsTokenizer(_data.SeasonStandings);
        }

        /// <summary>Registers contexts as the basketball plugin does.</summary>
        public class BasketballPages : Bk.Services.BasketballPageService
        {
            /// <summary>
            /// Registers just the two contexts these tests request, each with its properties type
            /// and the base service's context builder.
            /// </summary>
            public BasketballPages(BasketballData data) : base(data)
            {
                RegisterPageContext("SelectedGamePlayer", "Selected Game", "Player", typeof(Cm.Projects.PlayerPageProperties), null, GetGamePlayerContext);
                RegisterPageContext("ConferenceStandings", "Standings", "Conference", typeof(Cm.Projects.TeamPageProperties), null, GetStandingsConferenceContext);
            }
            public override string Id => "test-basketball";
            public override string Name => "Test basketball";
        }

        // ---- Baseball: Mets (away) at Cubs (home), bottom of the 7th ----

        private static Bb.Entities.Player BbPlayer(string jersey, string first, string last, string position, int order, int atBats, int hits) => new Bb.Entities.Player
        {
            Id = "b" + jersey,
            Metadata = new Bb.Entities.Metadata.PlayerMetadata { Id = "b" + jersey, FirstName = first, LastName = last, JerseyNumber = jersey },
            Position = position,
            LineupOrder = order,
            IsInBattingLineup = true,
            IsActiveInBattingLineup = true,
            GamePerformance = new Bb.Entities.Performance { Hitting = new Bb.Entities.HittingPerformance { AtBats = atBats, HitsMade = hits } },
        };

        /// <summary>
        /// One lineup slot per player in argument order. Order is the player's LineupOrder,
        /// DueUpIndex counts from 0 and every slot is due up. Inning scores number from 1, with
        /// hits one more than runs and no errors.
        /// </summary>
        private static Bb.Entities.Team BbTeam(string id, string market, string name, int[] runs, params Bb.Entities.Player[] players) => new Bb.Entities.Team
        {
            Metadata = new Bb.Entities.Metadata.TeamMetadata { Id = id, Market = market, Name = name },
            Players = players,
            Lineup = new Bb.Entities.Lineup
            {
                Slots = players.Select((p, i) => new Bb.Entities.LineupSlot
                {
                    Order = p.LineupOrder,
                    DueUpIndex = i,
                    IsDueUp = true,
                    Players = new List<Bb.Entities.LineupPlayer> { new Bb.Entities.LineupPlayer { Player = p, LineupPosition = p.Position } }
                }).ToList()
            },
            ScoresByInning = runs.Select((r, i) => new Bb.Entities.Score { InningNumber = i + 1, Runs = r, Hits = r + 1, Errors = 0 }).ToList(),
        };

        /// <summary>
        /// Bottom of the 7th, half B. The Mets bat Diaz, Ruiz, Ito (12, 20, 5) and the Cubs Ford,
        /// Gray, Hill (23, 9, 44). The Mets have seven innings of runs, the Cubs six.
        /// </summary>
        public static Bb.Entities.GameData BaseballGame()
        {
            var game = new Bb.Entities.GameData
            {
                Id = "m1",
                ScheduledDateTime = new DateTime(2026, 7, 4, 13, 10, 0),
                IsInProgress = true,
                CurrentInning = 7,
                CurrentInningHalf = "B",
                CurrentInningState = "Bottom",
                AwayTeam = BbTeam("nym", "New York", "Mets", new[] { 0, 2, 0, 0, 1, 0, 0 },
                    BbPlayer("12", "Al", "Diaz", "SS", 1, 3, 2), BbPlayer("20", "Ben", "Ruiz", "1B", 2, 3, 1), BbPlayer("5", "Cal", "Ito", "CF", 3, 3, 0)),
                HomeTeam = BbTeam("chc", "Chicago", "Cubs", new[] { 1, 0, 0, 3, 0, 0 },
                    BbPlayer("23", "Dan", "Ford", "2B", 1, 3, 1), BbPlayer("9", "Ed", "Gray", "C", 2, 2, 2), BbPlayer("44", "Fay", "Hill", "LF", 3, 3, 1)),
            };
            // Unlike the basketball builder, teams are linked inside the same loop as their
            // players.
            foreach (var team in new[] { game.AwayTeam, game.HomeTeam })
            {
                team.GameData = game;
                foreach (var player in team.Players)
                    player.GameData = game;
            }
            game.UpdateTotals();
            return game;
        }

        public class BaseballData : Bb.Services.BaseballDataService
        {
            public override string Name => "Test baseball";
            public override string Namespace => "mlb";
            public override Tokenizer DataTokenizer => new BaseballRoot(this);
            /// <summary>
            /// Settable, starting as a fresh game from BaseballGame, while SeasonStandings stays
            /// null.
            /// </summary>
            public override Bb.Entities.GameData CurrentGameData { get; set; } = BaseballGame();
            public override Bb.Entities.Standings.SeasonStandings SeasonStandings { get; set; }
            public override IEnumerable<Cm.Entities.ScheduledGame> ScheduledGames => new[] { CurrentGameData };
            public override IEnumerable<Bb.Entities.GameData> ScoreboardData => new[] { CurrentGameData };
            public override int[] SeasonYears => new[] { 2026 };
            public override Task PopulateSchedule(DateTime gameDate) => Task.CompletedTask;
            /// <summary>
            /// Marks the service started, then raises the started, loading and loaded events in
            /// that order.
            /// </summary>
            public override void Start()
            {
                IsStarted = true;
                OnStarted();
                OnGameDataLoading();
                OnGameDataLoaded();
            }
            public override void Stop() { }
        }

        public class BaseballRoot : BaseTokenizer
        {
            private readonly BaseballData _data;
            public BaseballRoot(BaseballData data) { _data = data; }
            /// <summary>
            /// Baseball publishes only currentgame, and this tokenizer takes just the game, not the
            /// service.
            /// </summary>
            [TokenObject("currentgame")] public Bb.Tokens.GameDataTokenizer Game => new Bb.Tokens.GameDataTokenizer(_data.CurrentGameData);
        }

        /// <summary>Registers contexts as the baseball plugin does.</summary>
        public class BaseballPages : Bb.Services.BaseballPageService
        {
            /// <summary>
            /// Registers the three baseball contexts the page tests request; the due-up context
            /// uses plain PageProperties.
            /// </summary>
            public BaseballPages(BaseballData data) : base(data)
            {
                RegisterPageContext("SelectedGamePlayerComparison", "Selected Game", "Player Comparison", typeof(Bb.Projects.PlayerComparisonPageProperties), null, GetGamePlayerComparisonContext);
                RegisterPageContext("SelectedGameLineups", "Selected Game", "Lineups", typeof(Bb.Projects.LineupsPageProperties), null, GetGameLineupsContext);
                RegisterPageContext("SelectedGameCurrentDueups", "Selected Game", "Current Due Up", typeof(PageProperties), null, GetGameCurrentDueupContext);
            }
            public override string Id => "test-baseball";
            public override string Name => "Test baseball";
        }
    }
}
