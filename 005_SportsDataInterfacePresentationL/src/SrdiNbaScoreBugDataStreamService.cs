/*
 * Turns the current NBA game from the resolved data service into a JSON-ready score-bug snapshot
 * and sends it under the "game" key each time the service raises GameDataUpdated. Start resolves
 * the service and subscribes before calling base Start, and IsConnected reports whether that
 * service has started. CreateGameObject first builds a GameObject tree, in which events, lineups
 * and leaders point at teams and players by list position (away team 0, home team 1) rather than
 * by id. It then fills each team's and player's statsId from roster provider entries. Those ids
 * are cached in _statsIds, which lives as long as the service and is shared by teams and players.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Plugins.RenlavanNba.Services;

namespace SportsDataInterface.Presentation.Launcher
{
    public class SrdiNbaScoreBugDataStreamService : SrdiScoreBugDataStreamService
    {
        /// <summary>
        /// Stays null until Start. CreateGameObject dereferences it, but it is reached only through
        /// the GameDataUpdated handler, which is attached only when resolution returned a service.
        /// </summary>
        private RenlavanNbaDataService _dataService = null;
        /// <summary>
        /// One map holds both team ids and player ids as keys. Entries are only ever added, so a
        /// cached statsId is reused for every later snapshot.
        /// </summary>
        private Dictionary<string, string> _statsIds = new Dictionary<string, string>();
        
        public SrdiNbaScoreBugDataStreamService() : base(5336)
        {
            // Registers the "game" key with the base class at a five-second interval; the same key
            // is used by SendObject and ResendPayload below.
            RegisterAutoRefresh("game", TimeSpan.FromSeconds(5));
        }

        protected override bool IsConnected => _dataService?.IsStarted ?? false;

        protected override void OnConnectionOpened(object sender, EventArgs e)
        {
            base.OnConnectionOpened(sender, e);
            // Runs after the base handler so that the newly opened connection is sent the current
            // "game" payload.
            ResendPayload("game");
        }

        public override void Start()
        {
            // If resolution yields null, no handler is attached, IsConnected stays false and this
            // class sends no game snapshots.
            _dataService = DependencyManager.Instance.ResolveInstance<RenlavanNbaDataService>();
            
            if (_dataService != null)
                _dataService.GameDataUpdated += _dataService_GameDataUpdated;

            base.Start();
        }

        /// <summary>
        /// Every update builds a whole new snapshot; only the statsId cache carries over between
        /// snapshots.
        /// </summary>
        private void _dataService_GameDataUpdated(object sender, EventArgs e)
        {
            SendObject("game", CreateGameObject());
        }

        private GameObject CreateGameObject()
        {
            // When CurrentGameData is null the GameObject has no teams, so the loop below does
            // nothing and an empty game is sent.
            var result = new GameObject(_dataService.CurrentGameData);

            // Runs after the GameObject constructor has already built the events and leaders,
            // which hold indices rather than these objects, so adding stats ids here changes
            // nothing else.
            result.Teams.ForEach(team =>
            {
                team.StatsId = GetTeamStatsId(team);
                team.Players.ForEach(player => player.StatsId = GetPlayerStatsId(player));
            });

            return result;
        }

        private string GetTeamStatsId(TeamObject team)
        {
            // A found team is cached, including an empty result when it has no RenlavanApi
            // provider. A team missing from the roster is not cached and is looked up again on
            // each snapshot.
            if (_statsIds.TryGetValue(team.Id, out string result))
                return result;

            result = string.Empty;
            var rosterTeam = RosterManager.Instance.GetTeam<BasketballRosterTeam>(team.RosterName, team.RosterId);

            if (rosterTeam != null)
            {
                // Only the "RenlavanApi" provider entry counts; when it is absent the JSON gets
                // an empty statsId.
                result = rosterTeam.Providers.FirstOrDefault(x => x.ProviderName == "RenlavanApi")?.Id ?? string.Empty;
                _statsIds[team.Id] = result;
            }

            return result;
        }

        private string GetPlayerStatsId(PlayerObject player)
        {
            if (_statsIds.TryGetValue(player.Id, out string result))
                return result;

            result = string.Empty;
            // As with teams, a player missing from the roster yields an empty statsId that is not
            // cached, so the lookup repeats on each snapshot.
            var rosterPlayer = RosterManager.Instance.GetPlayer<BasketballRosterPlayer>(player.RosterName, player.RosterId);

            if (rosterPlayer != null)
            {
                result = rosterPlayer.Providers.FirstOrDefault(x => x.ProviderName == "RenlavanApi")?.Id ?? string.Empty;
                _statsIds[player.Id] = result;
            }

            return result;
        }

        #region Game Data Types
        public class GameObject
        {
            [JsonProperty("teams")]
            public List<TeamObject> Teams { get; } = new List<TeamObject>();
            [JsonProperty("id")]
            public string Id { get; }
            [JsonProperty("fieldGoals")]
            public List<EventObject> FieldGoals { get; } = new List<EventObject>();
            [JsonProperty("threePointers")]
            public List<EventObject> ThreePointers { get; } = new List<EventObject>();
            [JsonProperty("assists")]
            public List<EventObject> Assists { get; } = new List<EventObject>();
            [JsonProperty("rebounds")]
            public List<EventObject> Rebounds { get; } = new List<EventObject>();
            [JsonProperty("blocks")]
            public List<EventObject> Blocks { get; } = new List<EventObject>();
            [JsonProperty("steals")]
            public List<EventObject> Steals { get; } = new List<EventObject>();
            [JsonProperty("turnovers")]
            public List<EventObject> Turnovers { get; } = new List<EventObject>();
            [JsonProperty("fouls")]
            public List<EventObject> Fouls { get; } = new List<EventObject>();
            [JsonProperty("leaders")]
            public LeadersObject Leaders { get; } = new LeadersObject();

            /// <summary>
            /// With null gameData, Id stays null and every list, including each leader list, is
            /// serialized empty.
            /// </summary>
            public GameObject(GameData gameData)
            {
                if (gameData != null)
                {
                    Id = gameData.Id;
                    // The away team is added first and the home team second. Their positions, 0
                    // and 1, are the team values written into events and leaders.
                    Teams.Add(new TeamObject(gameData.AwayTeam, "away"));
                    Teams.Add(new TeamObject(gameData.HomeTeam, "home"));

                    // Must follow the two Teams.Add calls, since event attribution is resolved by
                    // searching Teams and their Players.
                    ProcessPlayByPlay(gameData);
                    ProcessLeaders();
                }
            }

            private void ProcessPlayByPlay(GameData gameData)
            {
                if (gameData?.PlayByPlayEvents == null)
                    return;

                // Iterates a copy of the events taken once.
                var events = gameData.PlayByPlayEvents.ToList();

                foreach (var playEvent in events)
                {
                    Console.WriteLine(playEvent.EventId);
                    // An event whose attributed team or player is not found in this snapshot gets
                    // index -1 and is skipped, so it appears in no list.
                    int teamIndex = GetTeamIndex(playEvent);
                    if (teamIndex < 0)
                        continue;
                    int playerIndex = GetPlayerIndex(playEvent, Teams[teamIndex]);
                    if (playerIndex < 0)
                        continue;

                    var eventObj = new EventObject(playEvent, teamIndex, playerIndex);

                    // Event types not listed here are ignored.
                    switch (playEvent.EventType)
                    {
                        case "2pt":
                        case "3pt":
                            // Missed shots are dropped. A made "3pt" event is added to both
                            // FieldGoals and ThreePointers as the same object, so it is serialized
                            // in both lists. A made "2pt" event goes only into FieldGoals.
                            if (playEvent.IsScoringEvent)
                            {
                                FieldGoals.Add(eventObj);
                                if (playEvent.EventType == "3pt")
                                    ThreePointers.Add(eventObj);
                            }
                            break;
                        case "assist":
                            Assists.Add(eventObj);
                            break;
                        case "rebound":
                            Rebounds.Add(eventObj);
                            break;
                        case "block":
                            Blocks.Add(eventObj);
                            break;
                        case "steal":
                            Steals.Add(eventObj);
                            break;
                        case "turnover":
                            Turnovers.Add(eventObj);
                            break;
                        case "foul":
                            // A foul with a null or empty SubType, or with SubType "drawn", is not
                            // counted.
                            if (!string.IsNullOrEmpty(playEvent.SubType) && playEvent.SubType != "drawn")
                                Fouls.Add(eventObj);
                            break;
                    }
                }
            }

            /// <summary>
            /// Adds a candidate for every player with a positive value in each of the five stats,
            /// then sorts each list and cuts it to five entries.
            /// </summary>
            private void ProcessLeaders()
            {
                for (int teamIndex = 0; teamIndex < Teams.Count; teamIndex++)
                {
                    var team = Teams[teamIndex];

                    for (int playerIndex = 0; playerIndex < team.Players.Count; playerIndex++)
                    {
                        var player = team.Players[playerIndex];
                        var stats = player.GameStats;

                        AddLeaderObject(Leaders.Points, "points", stats.Points, playerIndex, teamIndex);
                        AddLeaderObject(Leaders.Assists, "assists", stats.Assists, playerIndex, teamIndex);
                        AddLeaderObject(Leaders.Rebounds, "rebounds", stats.Rebounds, playerIndex, teamIndex);
                        AddLeaderObject(Leaders.Blocks, "blocks", stats.Blocks, playerIndex, teamIndex);
                        AddLeaderObject(Leaders.Steals, "steals", stats.Steals, playerIndex, teamIndex);
                    }
                }

                SortLeaders(Leaders.Points);
                SortLeaders(Leaders.Assists);
                SortLeaders(Leaders.Rebounds);
                SortLeaders(Leaders.Blocks);
                SortLeaders(Leaders.Steals);
            }

            private void AddLeaderObject(List<LeaderObject> leaders, string type, double amount, int player, int team)
            {
                // Zero or negative amounts are skipped, so a list may hold fewer than five leaders
                // or none at all.
                if (amount <= 0)
                    return;

                leaders.Add(new LeaderObject(type, amount, player, team));
            }

            private void SortLeaders(List<LeaderObject> leaders)
            {
                // Uses LeaderObject.CompareTo: highest amount first, then lower team index, then
                // lower player index. Two players tied on 20 points therefore list the away player
                // (team 0) before the home player (team 1).
                leaders.Sort();

                // Trimming happens after sorting, so a tie at fifth place is settled by team and
                // player index. For example, eight scorers leave the top five.
                if (leaders.Count > 5)
                    leaders.RemoveRange(5, leaders.Count - 5);
            }

            private int GetTeamIndex(PlayByPlayEvent pbpEvent)
            {
                // Compares with == against the Team held by each TeamObject and returns -1 when
                // none matches.
                return Teams.FindIndex(x => x.Team == pbpEvent.AttributionTeam);
            }

            private int GetPlayerIndex(PlayByPlayEvent pbpEvent, TeamObject team)
            {
                return team.Players.FindIndex(x => x.Player == pbpEvent.AttributionPlayer);
            }
        }

        /// <summary>
        /// Serialized team entry. Its players list order defines the player indices used by lineup,
        /// events and leaders.
        /// </summary>
        public class TeamObject
        {
            [JsonProperty("id")]
            public string Id { get; }
            [JsonProperty("statsId")]
            public string StatsId { get; set; }
            [JsonIgnore]
            public Team Team { get; set; } = null;
            [JsonIgnore]
            public string RosterId { get; }
            [JsonIgnore]
            public string RosterName { get; }
            [JsonProperty("side")]
            public string Side { get; }
            [JsonProperty("cityCode")]
            public string CityCode { get; }
            [JsonProperty("hometown")]
            public string Hometown { get; }
            [JsonProperty("nickname")]
            public string Nickname { get; }
            [JsonProperty("players")]
            public List<PlayerObject> Players { get; } = new List<PlayerObject>();
            [JsonProperty("lineup")]
            public List<LineupObject> Lineup { get; } = new List<LineupObject>();
            [JsonProperty("gameStats")]
            public StatsObject GameStats { get; }

            /// <summary>
            /// With a null team, every property stays null, Players and Lineup stay empty, and
            /// GameStats is null.
            /// </summary>
            public TeamObject(Team team, string side)
            {
                if (team != null)
                {
                    Id = team.Id;
                    Team = team;
                    Side = side;
                    RosterName = team.RosterName;
                    RosterId = team.RosterId;
                    Hometown = team.Metadata.Market;
                    Nickname = team.Metadata.Name;
                    CityCode = team.Metadata.Alias;

                    // Players keeps the source team's order; no sorting is applied here.
                    foreach (var player in team.Players)
                    {
                        Players.Add(new PlayerObject(player));
                    }

                    // Starters and on-court players are each put in order by
                    // SportUtils.PlayerJerseyNumberCompare, so slot order in Lineup follows that
                    // comparer and not the Players list.
                    var starters = team.Players.Where(x => x.IsStarter).ToList();
                    starters.Sort(SportUtils.PlayerJerseyNumberCompare);
                    var current = team.Players.Where(x => x.IsOnCourt).ToList();
                    current.Sort(SportUtils.PlayerJerseyNumberCompare);

                    // Always produces exactly five slots. Slot i pairs the i-th starter with the
                    // i-th on-court player, and the two are independent of each other. If only
                    // three players are on court, slots 3 and 4 get current = -1.
                    for (int i = 0; i < 5; i++)
                    {
                        var starter = -1;

                        // Converts the starter into its index in Players by matching Id; the
                        // result is -1 if no player matches.
                        if (i < starters.Count)
                            starter = Players.FindIndex(x => x.Id == starters[i].Id);

                        var on = -1;

                        if (i < current.Count)
                            on = Players.FindIndex(x => x.Id == current[i].Id);

                        Lineup.Add(new LineupObject(starter, on));
                    }

                    GameStats = new StatsObject(team.GamePerformance);
                }
            }
        }

        public class PlayerObject
        {
            [JsonProperty("id")]
            public string Id { get; }
            [JsonProperty("statsId")]
            public string StatsId { get; set; }
            [JsonIgnore]
            public Player Player { get; set; } = null;
            [JsonIgnore]
            public string RosterId { get; }
            [JsonIgnore]
            public string RosterName { get; }
            [JsonProperty("firstName")]
            public string FirstName { get; }
            [JsonProperty("lastName")]
            public string LastName { get; }
            [JsonProperty("jersey")]
            public string Jersey { get; }
            [JsonProperty("position")]
            public string Position { get; }
            [JsonProperty("gameStats")]
            public StatsObject GameStats { get; }

            /// <summary>
            /// With a null player every field stays null, including GameStats.
            /// </summary>
            public PlayerObject(Player player)
            {
                if (player != null)
                {
                    Id = player.Id;
                    Player = player;
                    RosterName = player.RosterName;
                    RosterId = player.RosterId;
                    FirstName = player.Metadata.FirstName;
                    LastName = player.Metadata.LastName;
                    Jersey = player.Metadata.JerseyNumber;
                    Position = player.PrimaryPosition;
                    GameStats = new StatsObject(player.GamePerformance);
                }
            }
        }

        /// <summary>
        /// With null performance all counts stay 0, MinutesRounded and MinutesWhole stay 0, and
        /// Minutes stays null.
        /// </summary>
        public class StatsObject
        {
            [JsonProperty("points")]
            public int Points { get; }
            [JsonProperty("assists")]
            public int Assists { get; }
            [JsonProperty("rebounds")]
            public int Rebounds { get; }
            [JsonProperty("fieldGoalsAttempted")]
            public int FieldGoalsAttempted { get; }
            [JsonProperty("fieldGoalsMade")]
            public int FieldGoalsMade { get; }
            [JsonProperty("threePointsAttempted")]
            public int ThreePointsAttempted { get; }
            [JsonProperty("threePointsMade")]
            public int ThreePointsMade { get; }
            [JsonProperty("steals")]
            public int Steals { get; }
            [JsonProperty("blocks")]
            public int Blocks { get; }
            [JsonProperty("turnovers")]
            public int Turnovers { get; }
            [JsonProperty("fouls")]
            public int Fouls { get; }
            [JsonProperty("minutes")]
            public string Minutes { get; }
            [JsonProperty("minutesRounded")]
            public double MinutesRounded { get; }
            [JsonProperty("minutesWhole")]
            public double MinutesWhole { get; }

            public StatsObject(Performance performance)
            {
                if (performance != null)
                {
                    Points = performance.Points;
                    Assists = performance.Assists;
                    Rebounds = performance.Rebounds;
                    FieldGoalsMade = performance.FieldGoalsMade;
                    FieldGoalsAttempted = performance.FieldGoalsAttempted;
                    ThreePointsMade = performance.ThreePointsMade;
                    ThreePointsAttempted = performance.ThreePointsAttempted;
                    Steals = performance.Steals;
                    Blocks = performance.Blocks;
                    Turnovers = performance.Turnovers;
                    Fouls = performance.PersonalFouls;
                    Minutes = FormatMinutes(performance.Minutes);
                    // Math.Round with no mode rounds halves to even, so 12.5 minutes gives 12, and
                    // 12:40 (12.67) gives 13. MinutesWhole truncates both to 12.
                    MinutesRounded = Math.Round(performance.Minutes.TotalMinutes);
                    MinutesWhole = Math.Truncate(performance.Minutes.TotalMinutes);
                }
            }

            /// <summary>
            /// Zero gives "-:--". A span of a day or more gives total minutes as a whole number.
            /// Otherwise hours are folded into minutes, so 1h 02m 05s gives "62:05" and 9m 7s gives
            /// "9:07", with no leading zero on the minutes.
            /// </summary>
            private string FormatMinutes(TimeSpan value)
            {
                if (value == TimeSpan.Zero)
                    return "-:--";
                else if (value.Days >= 1)
                    return value.TotalMinutes.ToString("0");
                else
                {
                    int mins = (value.Hours * 60) + value.Minutes;
                    return string.Format("{0:##0}:{1:00}", mins, value.Seconds);
                }
            }
        }

        /// <summary>
        /// Team and Player are positions in the game's teams list and that team's players list, not
        /// ids.
        /// </summary>
        public class EventObject
        {
            [JsonProperty("id")]
            public string Id { get; }
            [JsonProperty("type")]
            public string Type { get; }
            [JsonProperty("team")]
            public int Team { get; }
            [JsonProperty("player")]
            public int Player { get; }

            public EventObject(PlayByPlayEvent pbpEvent, int team, int player)
            {
                Id = pbpEvent.EventId;
                Type = pbpEvent.EventType;
                Team = team;
                Player = player;
            }
        }

        /// <summary>
        /// Both values are indices into the team's Players list, and -1 marks an empty slot.
        /// </summary>
        public class LineupObject
        {
            [JsonProperty("starter")]
            public int Starter { get; }
            [JsonProperty("current")]
            public int Current { get; }

            public LineupObject(int starter, int current)
            {
                Starter = starter;
                Current = current;
            }
        }

        public class LeadersObject
        {
            [JsonProperty("points")]
            public List<LeaderObject> Points { get; } = new List<LeaderObject>();
            [JsonProperty("assists")]
            public List<LeaderObject> Assists { get; } = new List<LeaderObject>();
            [JsonProperty("rebounds")]
            public List<LeaderObject> Rebounds { get; } = new List<LeaderObject>();
            [JsonProperty("blocks")]
            public List<LeaderObject> Blocks { get; } = new List<LeaderObject>();
            [JsonProperty("steals")]
            public List<LeaderObject> Steals { get; } = new List<LeaderObject>();
        }

        /// <summary>
        /// Its ordering serves SortLeaders: descending by amount, ascending by team and player
        /// index on ties.
        /// </summary>
        public class LeaderObject : IComparable<LeaderObject>
        {
            [JsonProperty("type")]
            public string Type { get; }
            [JsonProperty("amount")]
            public double Amount { get; }
            [JsonProperty("team")]
            public int Team { get; }
            [JsonProperty("player")]
            public int Player { get; }

            public LeaderObject(string type, double amount, int player, int team)
            {
                Type = type;
                Amount = amount;
                Team = team;
                Player = player;
            }

            public int CompareTo(LeaderObject other)
            {
                // Comparing other against this reverses the natural order, so larger amounts sort
                // first.
                int result = other.Amount.CompareTo(Amount);

                // The tie-breaks make the order fully determined for equal amounts, which matters
                // when the list is cut to five.
                if (result == 0)
                    result = Team.CompareTo(other.Team);

                if (result == 0)
                    result = Player.CompareTo(other.Player);

                return result;
            }
        }
        #endregion
    }
}
