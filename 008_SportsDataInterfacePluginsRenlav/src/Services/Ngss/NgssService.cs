/*
 * Turns a live socket feed of game messages into a freshly rebuilt GameData snapshot for one
 * scheduled game. StartGameFeed resets the stored state, loads standings, opens a mock or real
 * socket service and subscribes to its messages. Each message is parsed by its "type" field and
 * stored by a handler under a shared lock. UpdateGameData then rebuilds the whole game from
 * everything stored: event messages are grouped into actions by action number, kept sorted, and
 * replayed from the start on every rebuild to produce stats, stints, lead changes and play-by-play
 * entries. Each rebuild replaces CurrentGameData and raises GameDataUpdated.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Extensions;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.Infrastructure;
using SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss
{
    /// <summary>
    /// https://developer.renlavan.com/files/NBA_NGSS_Feed_Specification_v5.26.pdf
    /// https://ngss.renlavan.com/nba/gameId/{gameId}?format=xml&amp;locale={locale}&amp;fromMessageId={fromMessageId}&amp;types={types}
    /// </summary>
    public class NgssService
    {
        private readonly RenlavanNbaSettingsManager _settingsManager;
        /// <summary>
        /// Created anew by each StartGameFeed and set back to null by StopGameFeed.
        /// </summary>
        private IWebSocketService _webSocketService;

        /// <summary>
        /// Gate checked first in UpdateGameData. While it is false, handlers still store incoming
        /// messages but no rebuild or event takes place.
        /// </summary>
        private bool _enableGameUpdates = false;

        /// <summary>
        /// Raised from inside the lock at the end of each rebuild, so subscribers run while the
        /// lock is held.
        /// </summary>
        public EventHandler GameDataUpdated;

        /// <summary>
        /// Serializes message storage and rebuilds between the socket callback and StartGameFeed's
        /// own UpdateGameData call. The callback takes it twice, once around the switch and again
        /// inside UpdateGameData, which works because Monitor locks are reentrant on the same
        /// thread.
        /// </summary>
        private object _lock = new object();

        private GameData _currentGameData;

        /// <summary>
        /// Subtype of the latest "status" event. UpdateGameData compares it against fixed strings
        /// to set IsFinal and IsInProgress.
        /// </summary>
        private string _gameStatus = "";
        /// <summary>
        /// Parsed from clockstate messages and copied onto the rebuilt game and into the final
        /// stint update.
        /// </summary>
        private TimeSpan _lastClockTime = TimeSpan.Zero;
        /// <summary>
        /// Set while replaying period-start actions, so it holds the last period started in the
        /// sorted action list.
        /// </summary>
        private int _lastPeriodNumber = 0;

        private string _rosterName = string.Empty;
        private IBasketballDataService _dataService = null;
        private ScheduledGame _scheduledGame = null;

        /// <summary>
        /// Kept separately from _scheduledGame and converted to local time on every rebuild.
        /// </summary>
        private DateTime _gameStartTime;

        // Messages
        private List<EventMessage> _eventMessages = new List<EventMessage>();
        /// <summary>
        /// Grows for the whole feed and is re-sorted after every event message. Each rebuild
        /// replays all of it, so the cost of a rebuild rises with the number of actions.
        /// </summary>
        private List<PlayByPlayAction> _playByPlayActions = new List<PlayByPlayAction>();
        private TeamsMessage _teamsMessage = null;
        private GameInformationMessage _gameInformationMessage = null;
        private OfficialsMessage _officialsMessage = null;
        private ScoreboardMessage _scoreboardMessage = null;
        /// <summary>
        /// Stays null when the standings lookup fails, and UpdateTeamRecords then leaves wins and
        /// losses untouched.
        /// </summary>
        private SeasonStandings _standings = null;

        public NgssService(IBasketballDataService dataService, RenlavanNbaSettingsManager settingsManager)
        {
            _dataService = dataService;
            _settingsManager = settingsManager;
        }

        /// <summary>
        /// Game data will be null until after the game has started
        /// </summary>
        public GameData CurrentGameData { get { return _currentGameData; } }

        /// <summary>
        /// Starts a game feed. Game data may be null until the game has started
        /// </summary>
        /// <param name="game"></param>
        public void StartGameFeed(string rosterName, ScheduledGame game)
        {
            try
            {
                _scheduledGame = game;
                _rosterName = rosterName;

                try
                {
                    // Blocks on the task's Result. Any failure, including an aggregate exception
                    // from the task, leaves standings null so the feed still starts without team
                    // records.
                    _standings = NgssNbaDataProvider.GetStandings(rosterName, game.ScheduledDateTime, "2").Result;
                }
                catch (Exception)
                {
                    _standings = null;
                }

                LogManager.Instance.LogMessage("ngss", nameof(NgssService), "Starting game feed");

                // cl,ev,te,of,sc,ol,wp,bs,bp,bt,pp,pc,gi,nt,bi
                string types = "cl,ev,te,of,sc,gi";

                // An endpoint named "Simulation" gets the mock service built from that endpoint's
                // URI. Any other endpoint builds a real socket URL.
                if (_settingsManager.NgssEndPoint.Name == "Simulation")
                {
                    _webSocketService = new MockWebSocketService(_settingsManager.NgssEndPoint.Uri);
                }
                else
                {
                    // Non-empty test settings take precedence over the configured endpoint and the
                    // scheduled game's id.
                    var uri = !string.IsNullOrEmpty(_settingsManager.NgssTestUri) ? _settingsManager.NgssTestUri : _settingsManager.NgssEndPoint.Uri;
                    var gameId = !string.IsNullOrEmpty(_settingsManager.NgssTestGameId) ? _settingsManager.NgssTestGameId : game.NbaId;

                    _webSocketService = new WebSocketService($"{uri}?gameId={gameId}&format=json&fromMessageId=0&types={types}&language=en-US", _settingsManager.NgssAuthorizationKey);
                }

                // The handler is attached before Start, so it is in place once the service begins
                // delivering messages.
                _webSocketService.MessageReceived += _webSocketService_MessageReceived;
                // Stored per-game state is cleared here so a second StartGameFeed on the same
                // instance does not replay actions or reuse messages from the previous game.
                _lastPeriodNumber = 0;
                _lastClockTime = TimeSpan.Zero;
                _teamsMessage = null;
                _officialsMessage = null;
                _scoreboardMessage = null;

                _playByPlayActions.Clear();
                _eventMessages.Clear();

                _gameStartTime = game.ScheduledDateTime;

                // Updates stay disabled while Start runs and for a fixed 2-second wait after it.
                // Messages arriving in that window are still stored, and the UpdateGameData call
                // below then produces one rebuild from all of them.
                _enableGameUpdates = false;
                _webSocketService.Start().GetAwaiter().GetResult();
                System.Threading.Thread.Sleep(2000);
                _enableGameUpdates = true;

                UpdateGameData();
            }
            catch (Exception ex)
            {
                // Failures are only logged. The caller gets no exception, and CurrentGameData may
                // stay at its previous value.
                LogManager.Instance.LogError("ngss", nameof(NgssService), "Unable to start game feed: " + ex.Message);
            }
        }

        public void StopGameFeed()
        {
            LogManager.Instance.LogMessage("ngss", nameof(NgssService), "Stopping game feed");

            // The null check lets this run before any feed has started and lets it run twice.
            if (_webSocketService != null)
            {
                // The handler is detached before Stop, so no message delivered during shutdown
                // triggers a rebuild.
                _webSocketService.MessageReceived -= _webSocketService_MessageReceived;
                _webSocketService.Stop();
                _webSocketService = null;
            }
        }

        /// <summary>
        /// Runs for every socket message. Message types without a case are still parsed and still
        /// cause a full rebuild.
        /// </summary>
        private void _webSocketService_MessageReceived(object sender, MessageEventArgs e)
        {
            // Parsing happens outside the lock. A malformed message throws out of this handler
            // before any state changes.
            var message = DeserializeMessage(e.Message);

            // Only the storing step is locked here. UpdateGameData locks again on its own, so
            // storing and rebuilding are not one atomic step when other callers are involved.
            lock (_lock)
            switch (message)
            {
                case EventMessage eventMessage:
                    HandleEventMessage(eventMessage);
                    break;
                case ClockStateMessage clockStateMessage:
                    HandleClockStateMessage(clockStateMessage);
                    break;
                case TeamsMessage teamsMessage:
                    HandleTeamsMessage(teamsMessage);
                    break;
                case OfficialsMessage officialsMessage:
                    HandleOfficialsMessage(officialsMessage);
                    break;
                case GameInformationMessage gameInformationMessage:
                    HandleGameInformationMessage(gameInformationMessage);
                    break;
                case ScoreboardMessage scoreboardMessage:
                    HandleScoreboardMessage(scoreboardMessage);
                    break;
            }

            UpdateGameData();
        }

        private void UpdateGameData()
        {
            lock (_lock)
            {
                // Returns without publishing while updates are disabled during startup.
                if (_enableGameUpdates == false) return;

                // Until a teams message arrives, a placeholder game from the factory is enriched
                // with historical data and records, published, and the rest of the rebuild is
                // skipped.
                if (_teamsMessage == null)
                {
                    var gameData = GameDataFactory.Create(_rosterName, _scheduledGame);

                    if (_dataService?.HistoricalDataService != null)
                    {
                        _dataService.HistoricalDataService.UpdateGameData(gameData);
                    }

                    UpdateTeamRecords(gameData);

                    _currentGameData = gameData;
                    GameDataUpdated?.Invoke(this, EventArgs.Empty);
                    return;
                }

                // A new GameData is built on every call rather than patched, so nothing from an
                // earlier rebuild carries over except what the stored messages hold.
                var game = new GameData()
                {
                    Id = _scheduledGame.Id,
                    NbaId = _scheduledGame.NbaId,
                    Venue = new Venue()
                    {
                        Name = _scheduledGame.Venue?.Name,
                        City = _scheduledGame.Venue?.City,
                        State = _scheduledGame.Venue?.State,
                    },
                    AwayTeam = TeamFactory.Create(_rosterName, _teamsMessage.Away),
                    HomeTeam = TeamFactory.Create(_rosterName, _teamsMessage.Home),
                    League = _rosterName,
                };

                // Period rules change only when a game information message with a rule set has
                // arrived. For example, 4 regulation periods of 12 minutes with 5-minute overtime
                // become TimeSpans of 12:00 and 5:00.
                if (_gameInformationMessage?.RuleSet != null)
                {
                    var ruleSet = _gameInformationMessage.RuleSet;
                    game.PeriodRules.Update(
                        ruleSet.NumberOfRegulationPeriods,
                        TimeSpan.FromMinutes(ruleSet.PeriodLengthRegulation),
                        TimeSpan.FromMinutes(ruleSet.PeriodLengthOvertime));
                }

                UpdateTeamRecords(game);

                // The state follows the current team, player, on-court set and score as the
                // actions are replayed, and collects the play-by-play events.
                PlayByPlayState state = new PlayByPlayState(_rosterName, game);
                StintTracker stintTracker = new StintTracker();

                // Order matters: UpdateLeadChanges reads the play-by-play events that
                // UpdatePlayByPlay adds to the state.
                UpdatePlayByPlay(state, stintTracker);
                UpdateLeadChanges(state);

                // Update all the properties on the game object

                game.IsFinal = _gameStatus == "finished" || _gameStatus == "complete" || _gameStatus == "finalbox";
                game.IsInProgress = _gameStatus == "inprogress" || _gameStatus == "oncourt" || _gameStatus == "periodbreak";

                game.ScheduledDateTime = _gameStartTime.ToLocalTime();

                // The clock comes from the latest clockstate message, while the period comes from
                // the replayed period-start actions.
                game.GameClock = _lastClockTime;
                game.PeriodNumber = _lastPeriodNumber;

                // Brings open stints up to the current period and clock, so players still on court
                // are counted up to the present moment.
                stintTracker.UpdateStints(_lastPeriodNumber, _lastClockTime.TotalSeconds);

                UpdatePeriodPlayerStints(state.AllPlayers, stintTracker);

                // TALLY UP ALL THE PLAYER AND TEAM STATS
                game.UpdateTotals();

                // The on-court flag comes from the state's set as it stands after the last
                // replayed action.
                state.AllPlayers.ForEach(x => x.IsOnCourt = state.CurrentlyOnCourt.Contains(x));

                // PBP
                game.PlayByPlayEvents = state.PlayByPlayEvents;

                // Shots are taken from events marked as attempted shots, each carrying its
                // ShotInformation.
                game.Shots = game.PlayByPlayEvents
                              .Where(x => x.IsAttemptedShot == true)
                              .Select(x => x.ShotInformation);

                // TALLY UP ALL THE PLAYER AND TEAM STATS
                game.UpdateTotals();

                // When positions are not read from the feed, each player's position is copied from
                // the roster manager by roster name and id. Players the roster does not return
                // keep whatever position they already had.
                if (!_settingsManager.NgssReadPlayerPositions)
                {
                    // Position info - WORKAROUND - STATS might have a "Player Info" feed to query 
                    foreach (var player in state.AllPlayers)
                    {
                        var p = RosterManager.Instance.GetPlayer<IRosterPlayer>(player.RosterName, player.RosterId);
                        if (p != null)
                        {
                            player.Position = p.Position;
                            player.PrimaryPosition = p.PrimaryPosition;
                        }
                    }
                }

                // The historical service receives the game before scoreboard data and officials
                // are applied below.
                if (_dataService?.HistoricalDataService != null)
                {
                    _dataService.HistoricalDataService.UpdateGameData(game);
                }

                // Update board information
                if (_scoreboardMessage != null)
                {
                    // Team fouls, bonus, timeouts and challenges come only from the latest
                    // scoreboard message, not from the replayed events.
                    UpdateScoreboardInfo(game?.AwayTeam, _scoreboardMessage?.Away);
                    UpdateScoreboardInfo(game?.HomeTeam, _scoreboardMessage?.Home);
                }

                // Update officials
                if (_officialsMessage?.Officials != null)
                {
                    // Sorts the stored message's list in place by assignment before converting it,
                    // so officials appear in assignment order.
                    _officialsMessage.Officials.Sort((x, y) => string.Compare(x.Assignment, y.Assignment));
                    game.Officials.AddRange(_officialsMessage.Officials.Select(x => OfficialFactory.Create(x)));
                }

                //Set private GameData
                _currentGameData = game;

                GameDataUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Looks up each team by Metadata.Id across every division of every conference. When a team
        /// is not found, its wins and losses are set to null.
        /// </summary>
        private void UpdateTeamRecords(GameData gameData)
        {
            if (_standings != null)
            {
                var awayTeam = _standings.Conferences.SelectMany(conference => conference.Divisions).SelectMany(division => division.Teams).FirstOrDefault(team => team.Metadata.Id == gameData.AwayTeam.Metadata.Id);
                gameData.AwayTeam.Wins = awayTeam?.Wins;
                gameData.AwayTeam.Losses = awayTeam?.Losses;

                var homeTeam = _standings.Conferences.SelectMany(conference => conference.Divisions).SelectMany(division => division.Teams).FirstOrDefault(team => team.Metadata.Id == gameData.HomeTeam.Metadata.Id);
                gameData.HomeTeam.Wins = homeTeam?.Wins;
                gameData.HomeTeam.Losses = homeTeam?.Losses;
            }
        }

        /// <summary>
        /// Does nothing when either side is missing. InBonus is true only when the feed value
        /// equals 1.
        /// </summary>
        private void UpdateScoreboardInfo(Team team, Domain.Messages.Entities.TeamScore teamScore)
        {
            if (team == null || teamScore == null)
                return;

            team.ChallengesRemaining = teamScore.ChallengesRemaining;
            team.Fouls = teamScore.Fouls;
            team.FoulsToGive = teamScore.FoulsToGive;
            team.InBonus = teamScore.InBonus == 1;
            team.TimeoutsRemaining = teamScore.TimeoutsRemaining;
            team.TimeoutsShortRemaining = teamScore.TimeoutsShortRemaining;
        }

        private void UpdateLeadChanges(PlayByPlayState state)
        {
            // Lead changes, largest leads and ties are all derived from the ordered play-by-play
            // events and their scores.
            LeadTracker leadTracker = new LeadTracker(state.PlayByPlayEvents);

            if (state.GameData.AwayTeam != null)
            {
                state.GameData.AwayTeam.LeadChanges = leadTracker.AwayLeadChanges;
                state.GameData.AwayTeam.LargestLead = leadTracker.AwayLargestLead;
            }

            if (state.GameData.HomeTeam != null)
            {
                state.GameData.HomeTeam.LeadChanges = leadTracker.HomeLeadChanges;
                state.GameData.HomeTeam.LargestLead = leadTracker.HomeLargestLead;
            }

            state.GameData.Ties = leadTracker.Ties;
        }

        /// <summary>
        /// Replays every stored action that is not deleted, in sorted order, against a fresh state
        /// and stint tracker. The result depends only on the stored actions.
        /// </summary>
        private void UpdatePlayByPlay(PlayByPlayState state, StintTracker stintTracker)
        {
            var commandFactory = new PlayByPlayActionCommandFactory();
            // Deleted actions are skipped entirely, so they add no stats and no play-by-play
            // entry.
            var playByPlayActions = _playByPlayActions.Where(playByPlayAction => playByPlayAction.IsDeleted == false).ToList();

            foreach (var action in playByPlayActions)
            {
                var eventType = action.EventType;
                var subType = action.SubType;
                var period = action.Period;
                var clock = action.ClockValue;

                // 1) Period start - sets up stint tracking
                if (eventType == "period" && subType == "start")
                {
                    // The start of period 1 opens stints for the players the state already has on
                    // court. Later period starts roll existing stints into the new period instead.
                    if (period == 1)
                    {
                        // Start stints for players that are currently on the court for the beginning of the game
                        foreach (var player in state.CurrentlyOnCourt)
                        {
                            stintTracker.BeginStint(player.Id, 1, clock);
                        }
                    }
                    else
                    {
                        // Update the stints to end at the next period
                        stintTracker.UpdateStints(period, clock);
                    }

                    // Sets the period number only on period-start actions, so an action listed
                    // before any period start leaves it unchanged.
                    _lastPeriodNumber = period;
                }

                // Updates ShotInformation, PlayByPlayActionEvents
                state.UpdateAction(action);

                ///////////////////////////////////// TEAM STATS FIRST
                // TEAM TURNOVERS
                if (action.TeamId != null && eventType == "turnover")
                {
                    // Grows the list so that index period-1 exists. For example, a turnover in
                    // period 3 with one entry in the list adds two zeros, and index 2 is then
                    // incremented.
                    UpdateTeamTurnoversCollection(state.Team, action.Period);
                    state.Team.TurnoversByPeriod[period - 1]++;
                }

                // TEAM REBOUNDS
                if (action.IsTeamEvent && eventType == "rebound")
                {
                    // A rebound is counted for the team only when its qualifiers include "team".
                    if (action.Qualifiers != null && action.Qualifiers.Contains("team"))
                    {
                        UpdateTeamReboundsCollection(state.Team, action.Period);
                        state.Team.ReboundsByPeriod[period - 1]++;
                    }
                }
                ///////////////////////////////////// END TEAM STATS

                string playerId = "0";

                ///////////////////////////////////// PLAYER STATS SECOND
                if (action.IsPlayerEvent)
                {
                    // Gives every player Performance entries up to this period before any stat
                    // lands. When the event resolves no player, the next line skips the rest of
                    // the loop, so the action gets no play-by-play entry.
                    UpdatePeriodsPerformanceCollection(state.AllPlayers, action.Period);

                    // Stat is being attributed to a player
                    if (state.Player == null)
                        continue; // without a valid player, nothing to do here

                    playerId = state.Player.Id;

                    // Substitutions open or close the player's stint at the action's period and
                    // clock. Other subtypes leave the stints unchanged.
                    if (eventType == "substitution")
                    {
                        switch (subType)
                        {
                            case "in":
                                stintTracker.BeginStint(state.Player.Id, period, clock);
                                break;
                            case "out":
                                stintTracker.EndStint(state.Player.Id, period, clock);
                                break;
                        }
                    }

                    // The factory chooses a stat command by event type and subtype. Pairs without
                    // a command add no player stat but still get a play-by-play entry.
                    var command = commandFactory.GetCommand(action.EventType, action.SubType);
                    if (command != null)
                        command.Execute(action, state);

                    // TALLY UP ALL THE PLAYER STATS
                    state.Player.UpdateGamePerformance();
                }
                ///////////////////////////////////// END PLAYER STATS

                var adjustedPeriod = action.IsOvertime ? action.Period - 4 : action.Period;

                // Created Play-By-Play items
                var playByPlayEvent = new PlayByPlayEvent()
                {
                    Id = $"{action.MessageId}",
                    EventId = $"{action.ActionNumber}",
                    Description = GetPlayByPlayEventDescription(action, state),
                    EventType = action.EventType,
                    SubType = action.SubType,
                    Clock = action.Clock,
                    Period = adjustedPeriod,
                    IsOvertime = action.IsOvertime,
                    HomeScore = state.HomeScore,
                    AwayScore = state.AwayScore,
                    Sequence = action.OrderNumber,
                    AttributionTeam = state.Team,
                    AttributionTeamSourceId = state.Team?.SourceId,
                    AttributionPlayer = state.Player,
                    AttributionPlayerSourceId = state.Player?.SourceId,
                    IsScoringEvent = action.IsScoringEvent,
                    IsAttemptedShot = action.IsAttemptedShot,
                    ShotInformation = action.ShotInformation,
                };

                // Update entities
                if (playByPlayEvent.ShotInformation != null)
                {
                    // Shot information is attributed to the same player and team as the event that
                    // carries it.
                    playByPlayEvent.ShotInformation.AttributionPlayer = state.Player;
                    playByPlayEvent.ShotInformation.AttributionPlayerSourceId = state.Player?.SourceId;
                    playByPlayEvent.ShotInformation.AttributionTeam = state.Team;
                    playByPlayEvent.ShotInformation.AttributionTeamSourceId = state.Team?.SourceId;
                }

                state.PlayByPlayEvents.Add(playByPlayEvent);
            }
        }

        /// <summary>
        /// Builds readable text from the event type, subtype and descriptor, with a generic period
        /// and clock line for types not listed.
        /// </summary>
        private string GetPlayByPlayEventDescription(PlayByPlayAction action, PlayByPlayState state)
        {
            // Actions built without any event messages get an empty description.
            if (action.EventMessages.Count == 0)
                return string.Empty;

            // Remains "???" when the action resolves neither a player nor a team.
            var by = "???";
            var subType = action.SubType;
            var eventType = action.EventType;
            var subTypeDescriptor = string.IsNullOrEmpty(subType) ? string.Empty : $" ({subType})";
            var descriptor = string.IsNullOrEmpty(action.Descriptor) ? string.Empty : $" {action.Descriptor}";
            var period = action.Period;
            var clock = action.Clock;

            // Player events use the player's first and last name. Otherwise the team nickname is
            // used.
            if (action.IsPlayerEvent && state.Player != null)
            {
                by = (state.Player.GetProperty("FirstName") + " " + state.Player.GetProperty("LastName")).Trim();
            }
            else if (state.Team != null)
            {
                by = state.Team.GetProperty("Nickname");
            }

            switch (eventType)
            {
                case "substitution":
                    if (action.IsPlayerEvent && state.Player != null)
                    {
                        switch (subType)
                        {
                            case "out":
                                return $"Substitution: {by} leaves the court";
                            case "in":
                                return $"Substitution: {by} joins the game";
                        }
                    }
                    // A substitution without a resolved player, or with a subtype other than in or
                    // out, falls through to the generic line below.
                    break;
                case "3pt":
                case "2pt":
                case "freethrow":
                    // For example, a made 3pt action with descriptor "pullup" and subtype
                    // "jumpshot" reads "Name makes 3pt pullup jumpshot".
                    var description = $"{by} {(action.IsScoringEvent ? "makes" : "misses")} {eventType}";
                    if (!string.IsNullOrEmpty(action.Descriptor))
                    {
                        description += $" {action.Descriptor}";
                    }
                    if (!string.IsNullOrEmpty(action.SubType))
                    {
                        description += $" {action.SubType}";
                    }
                    return description;
                case "rebound":
                    return $"{by} {subType} rebound";
                case "assist":
                    return $"{by} assist";
                case "block":
                    return $"{by} block";
                case "turnover":
                    return $"{by} turnover{subTypeDescriptor}";
                case "steal":
                    return $"{by} steal{subTypeDescriptor}";
                case "foul":
                    return $"{by} {subType} foul{descriptor}";
                case "instantreplay":
                    return $"Instant replay";
                case "timeout":
                    return $"{by} {subType} {eventType}";
                case "stoppage":
                    return $"Stoppage ({subType})";
                case "period":
                    // For example, a period action with subtype "start" in period 2 reads "Period
                    // 2 start".
                    return $"Period {period} {subType}";
            }

            // fall through in case the format changes in the future
            return $"Per {period} Clk {clock} - {eventType}";
        }

        /// <summary>
        /// Sets each period's minutes from the seconds the stint tracker recorded for that player
        /// in that period.
        /// </summary>
        private void UpdatePeriodPlayerStints(List<Player> playerList, StintTracker stintTracker)
        {
            // Tally up all the time based on the number of seconds when each player was in the game
            foreach (var player in playerList)
            {
                foreach (var performance in player.Periods)
                {
                    // A performance with no period number is looked up as period 0.
                    var period = performance.Period.GetValueOrDefault();
                    performance.Minutes = TimeSpan.FromSeconds(stintTracker.GetPeriodDuration(player.Id, period));
                }
            }
        }

        /// <summary>
        /// Pads the list with zeros up to periodNumber entries. It never shrinks the list, and
        /// periods that are already present are left alone.
        /// </summary>
        private void UpdateTeamTurnoversCollection(Team team, int periodNumber)
        {
            var currentPeriodCount = team.TurnoversByPeriod.Count;
            var remainder = periodNumber - currentPeriodCount;

            if (remainder <= 0)
                return;

            for (var i = 0; i < remainder; ++i)
            {
                team.TurnoversByPeriod.Add(0);
            }
        }

        /// <summary>
        /// Same padding rule as for turnovers, applied to the team's rebounds by period.
        /// </summary>
        private void UpdateTeamReboundsCollection(Team team, int periodNumber)
        {
            var currentPeriodCount = team.ReboundsByPeriod.Count;
            var remainder = periodNumber - currentPeriodCount;

            if (remainder <= 0)
                return;

            for (var i = 0; i < remainder; ++i)
            {
                team.ReboundsByPeriod.Add(0);
            }
        }

        /// <summary>
        /// Adds numbered Performance entries so each player has at least periodNumber of them. For
        /// example, a player with 2 periods and an event in period 4 gets entries for periods 3 and
        /// 4.
        /// </summary>
        private void UpdatePeriodsPerformanceCollection(List<Player> playerList, int periodNumber)
        {
            foreach (var p in playerList)
            {
                var currentPeriodCount = p.Periods.Count;
                var remainder = periodNumber - currentPeriodCount;

                if (remainder <= 0)
                    continue;

                var performanceList = new List<Performance>(remainder);

                for (var i = 1; i <= remainder; ++i)
                {
                    performanceList.Add(new Performance
                    {
                        Period = currentPeriodCount + i
                    });
                }

                p.Periods.AddRange(performanceList);
            }
        }

        /// <summary>
        /// These handlers keep only the latest message of each type, replacing whatever was stored
        /// before.
        /// </summary>
        private void HandleGameInformationMessage(GameInformationMessage gameInformationMessage)
        {
            _gameInformationMessage = gameInformationMessage;
        }

        private void HandleOfficialsMessage(OfficialsMessage officialsMessage)
        {
            _officialsMessage = officialsMessage;
        }

        private void HandleScoreboardMessage(ScoreboardMessage scoreboardMessage)
        {
            _scoreboardMessage = scoreboardMessage;
        }

        private void HandleTeamsMessage(TeamsMessage teamsMessage)
        {
            _teamsMessage = teamsMessage;
        }

        private void HandleClockStateMessage(ClockStateMessage clockStateMessage)
        {
            // The clock string is read as an XML duration. For example, "PT11M32.00S" becomes 11
            // minutes 32 seconds.
            _lastClockTime = XmlConvert.ToTimeSpan(clockStateMessage.Clock);
        }

        /// <summary>
        /// Stores one event message and attaches it to the action with the same action number, then
        /// keeps the action list sorted.
        /// </summary>
        private void HandleEventMessage(EventMessage eventMessage)
        {
            var eventType = eventMessage.EventType;

            switch (eventType)
            {
                // A status event updates the game status and is also stored as an action like any
                // other event.
                case "status":
                    _gameStatus = eventMessage.SubType;
                    break;
                case "clock":
                    break;
                case "shotclock":
                case "possessionchange":
                case "game":
                    // These event types are dropped without being stored.
                    return; // these events do not contain an OrderNumber or an ActionNumber
            }

            // add the message to the event list
            _eventMessages.Add(eventMessage);

            // An event without an action number is grouped under action 0.
            var actionNumber = eventMessage.ActionNumber.GetValueOrDefault();

            // find or create a PlayByPlayAction
            var playByPlayAction = _playByPlayActions.FirstOrDefault(x => x.ActionNumber == actionNumber);

            if (playByPlayAction == null)
            {
                playByPlayAction = new PlayByPlayAction { ActionNumber = actionNumber };
                _playByPlayActions.Add(playByPlayAction);
            }

            // The action takes its fields from the event message, using the settings and roster
            // name passed in.
            playByPlayAction.AddEventMessage(_settingsManager, _rosterName, eventMessage);

            // there is a chance that the penalty message may mess with our ordering
            _playByPlayActions.Sort();
        }

        /// <summary>
        /// Reads the "type" field to choose the message class, then deserializes the whole text
        /// into that class.
        /// </summary>
        private BaseMessage DeserializeMessage(string message)
        {
            // Verbose logging writes the raw text before parsing, so messages that later fail to
            // parse are still logged.
            if (_settingsManager.EnableVerboseNgssLogging)
            {
                LogManager.Instance.LogMessage("ngss", nameof(NgssService), LogMessageFormat.Text, message);
            }

            var json = JObject.Parse(message);
            // A message without a "type" field makes the indexer return null, and the ToString
            // call then throws.
            var messageType = json["type"].ToString();

            switch (messageType)
            {
                case "gameinformation":
                    return JsonConvert.DeserializeObject<GameInformationMessage>(message);
                case "teams":
                    return JsonConvert.DeserializeObject<TeamsMessage>(message);
                case "clockstate":
                    return JsonConvert.DeserializeObject<ClockStateMessage>(message);
                case "scoreboard":
                    return JsonConvert.DeserializeObject<ScoreboardMessage>(message);
                case "officials":
                    return JsonConvert.DeserializeObject<OfficialsMessage>(message);
                case "event":
                    return JsonConvert.DeserializeObject<EventMessage>(message);
                case "connection":
                    return JsonConvert.DeserializeObject<ConnectionMessage>(message);
                case "boxscore":
                    return JsonConvert.DeserializeObject<BoxScoreMessage>(message);
                case "playbyplay":
                    return JsonConvert.DeserializeObject<PlayByPlayMessage>(message);
                default:
                    // Unknown types become a BaseMessage, which matches no case in the handler's
                    // switch but still triggers a rebuild.
                    return JsonConvert.DeserializeObject<BaseMessage>(message);
            }
        }
    }
}
