/*
 * Collects basketball game data, standings, the day's schedule and a scoreboard for the base
 * BasketballDataService. It pulls them from RenlavanNbaDataProvider, with summer league schedules
 * from NgssNbaDataProvider. Start marks the service started and queues a background load that
 * refreshes historical data, optionally starts the NGSS game feed and runs one UpdateData pass
 * before arming a one-shot one-second timer; each tick runs UpdateData again and re-arms the
 * timer. UpdateData polls game data, standings and scoreboard in turn, each gated by its own
 * UpdateScheduler, so a tick fetches only what is due. When NGSS is enabled, game data comes from
 * NgssService's GameDataUpdated event instead of polling, and Stop shares _timerLock with
 * StartUpdateTimer so a late tick cannot re-arm the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Threading;
using Timer = System.Timers.Timer;

using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Managers;

using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Tokens;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Entities;
using SportsDataInterface.Plugins.RenlavanNba.Infrastructure;

namespace SportsDataInterface.Plugins.RenlavanNba.Services
{
    public class RenlavanNbaDataService : BasketballDataService
    {
        #region Private Members

        /// <summary>
        /// Created once in the constructor with this service and the settings; when NGSS is enabled
        /// its GameDataUpdated event is the only source of current game data.
        /// </summary>
        private NgssService _ngssService;

        /// <summary>
        /// Written both by the NGSS event handler and by polling, so CurrentGameData returns
        /// whichever wrote last.
        /// </summary>
        private GameData _currentGameData;
        private SeasonStandings _seasonStandings;
        /// <summary>
        /// Only filled for Nba, and cleared on every Start so standings from a previous run are not
        /// exposed before the first standings pass.
        /// </summary>
        private SeasonStandings _istStandings;
        private RenlavanNbaSettingsManager _settingsManager;
        /// <summary>
        /// Stays null until BeginUpdates picks an implementation by SportType; sports other than
        /// Nba, Nbdl and Wnba leave it null, and every caller checks for that.
        /// </summary>
        private IHistoricalDataService _historicalDataService = null;

        /// <summary>
        /// Snapshot of EnableNgss taken at Start, so EndUpdates stops the game feed only when this
        /// run started it, even if the setting changes meanwhile.
        /// </summary>
        private bool _isNgssServiceStarted = false;
        private List<ScheduledGame> _scheduledGames = new List<ScheduledGame>();
        private List<GameData> _scoreboardData = new List<GameData>();

        /// <summary>
        /// Kept for the service's whole lifetime and only started and stopped, so cached data
        /// survives Stop.
        /// </summary>
        private Timer _updateTimer = null;

        public SportType SportType { get; internal set; } = SportType.Nba;
        #endregion

        #region Public Methods
        public RenlavanNbaDataService(RenlavanNbaSettingsManager settingsManager)
        {
            _settingsManager = settingsManager;
            // The event is wired here, but the timer created below does not run until Start has
            // set IsStarted.
            _ngssService = new NgssService(this, _settingsManager);
            _ngssService.GameDataUpdated += NgssService_GameDataUpdated;

            InitializeUpdateTimer();
        }

        /// <summary>
        /// References are assigned before the data is published, and a feed snapshot without an Id
        /// takes the selected game's Id so consumers can still match it.
        /// </summary>
        private void NgssService_GameDataUpdated(object sender, EventArgs e)
        {
            SportUtils.AssignGameDataReferences(_ngssService.CurrentGameData);

            _currentGameData = _ngssService.CurrentGameData;
            if (_currentGameData != null && _currentGameData.Id == null)
                _currentGameData.Id = SelectedGame.Id;

            OnGameDataUpdated();
        }

        public bool IsNgssServiceStarted
        {
            get => _isNgssServiceStarted;
        }

        public override string Name
        {
            get => "Renlavan NBA Data Service";
        }

        public override string Namespace
        {
            get => "renlavan.nba";
        }

        /// <summary>
        /// Each read builds a new tokenizer bound to this service.
        /// </summary>
        public override TVGraphics.Tokens.Tokenizer DataTokenizer
        {
            get => new RenlavanNbaTokenizer(this);
        }

        public override GameData CurrentGameData
        {
            get => _currentGameData;
        }

        public override SeasonStandings SeasonStandings
        {
            get => _seasonStandings;
        }

        public SeasonStandings IstStandings
        {
            get => _istStandings;
        }

        public override IEnumerable<ScheduledGame> ScheduledGames
        {
            get => _scheduledGames;
        }

        public override IEnumerable<GameData> ScoreboardData
        {
            get => _scoreboardData;
        }

        public override IHistoricalDataService HistoricalDataService
        {
            get => _historicalDataService;
        }

        /// <summary>
        /// The new schedule is built in a local list and assigned only at the end, so readers never
        /// see a half-built schedule. Each source has its own try block, so one failing source
        /// still leaves the others.
        /// </summary>
        public override async Task PopulateSchedule(DateTime gameDate)
        {
            var scheduledGames = new List<ScheduledGame>();
            // Cleared first so summer league games from a previously loaded date do not stay
            // excluded from the scoreboard.
            _scoreboardGamesToIgnore.Clear();

            LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaDataService), $"Updating game schedule for {gameDate.ToShortDateString()}...");
            try
            {
                var games = await RenlavanNbaDataProvider.GetScheduledGames(SportType, gameDate);
                LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaDataService), $"Found {games.Count} games on {gameDate.ToShortDateString()}");
                foreach (var game in games)
                {
                    scheduledGames.Add(game);
                }
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError("sr.nba", nameof(RenlavanNbaDataService), $"Unable to update game schedule: {ex.Message}");
            }

            // All three codes share one try block, and summerLeagueGames is merged only after the
            // loop, so a failure on any code drops every summer league game gathered so far.
            if (SportType == SportType.Nba)
            {
                LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaDataService), $"Updating summer league schedule for {gameDate.ToShortDateString()}...");
                try
                {
                    var codes = new string[] { "13", "15", "16" };

                    var summerLeagueGames = new List<ScheduledGame>();
                    foreach (var code in codes)
                    {
                        var games = await NgssNbaDataProvider.GetScheduledGames(code, gameDate);

                        summerLeagueGames.AddRange(games);
                    }

                    if (summerLeagueGames.Count > 0)
                    {
                        // The team names are tagged so summer league games can be told apart in
                        // the schedule. These games are also added to the ignore list so the
                        // scoreboard never fetches them from the Renlavan endpoint.
                        summerLeagueGames.ForEach(x => { x.AwayTeamName += " (SL)"; x.HomeTeamName += " (SL)"; });
                        LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaDataService), $"Found {summerLeagueGames.Count} summer league games on {gameDate.ToShortDateString()}");

                        scheduledGames.AddRange(summerLeagueGames.OrderBy(game => game.ScheduledDateTime));
                        _scoreboardGamesToIgnore.AddRange(summerLeagueGames);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Instance.LogError("sr.nba", nameof(RenlavanNbaDataService), $"Unable to update summer league schedule: {ex.Message}");
                }
            }

            // A configured NgssTestGameId adds a placeholder game dated today, whose Id and NbaId
            // are both that value.
            if ( !string.IsNullOrEmpty(_settingsManager.NgssTestGameId) )
            {
                var testGame = new ScheduledGame()
                {
                    Id = _settingsManager.NgssTestGameId,
                    NbaId = _settingsManager.NgssTestGameId,
                    HomeTeamName = "Home Team",
                    AwayTeamName = "Away Team",
                    ScheduledDateTime = DateTime.Today
                };
                scheduledGames.Add(testGame);
            }

            // OrderBy on !IsValid sorts false before true, so valid games come first, each group
            // in time order. Example: valid 7pm, invalid 6pm, valid 5pm gives 5pm, 7pm, then 6pm.
            _scheduledGames = scheduledGames.OrderBy(x => !x.IsValid).ThenBy(game => game.ScheduledDateTime).ToList();
        }

        /// <summary>
        /// IsStarted is set before BeginUpdates so StartUpdateTimer inside the queued work sees it
        /// as true; this method returns before any data has loaded.
        /// </summary>
        public override void Start()
        {
            LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaDataService), $"Starting service");

            IsStarted = true;
            _istStandings = null;
            _isNgssServiceStarted = _settingsManager.EnableNgss;
            OnStarted();
            BeginUpdates();
        }

        public override void Stop()
        {
            LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaDataService), $"Stopping service");

            // Under the lock, a concurrent StartUpdateTimer either runs first, and its timer is
            // stopped here, or runs after and sees IsStarted false.
            lock (_timerLock)
            {
                EndUpdates();

                IsStarted = false;
            }
            OnStopped();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// For Nba and Nbdl, a game before September belongs to the season that began the previous
        /// year: a March game in year Y gives Y-1 and an October game gives Y. Other sports use the
        /// calendar year, and with no selected game today's year is returned unadjusted.
        /// </summary>
        private int SeasonYear
        {
            get
            {
                if (SelectedGame == null)
                    return DateTime.Today.Year;

                var seasonYear = SelectedGame.ScheduledDateTime.Year;
                switch ( SportType )
                {
                    case SportType.Nba:
                    case SportType.Nbdl:
                        if (SelectedGame.ScheduledDateTime.Month < 9) 
                            seasonYear--;
                        break;
                }
                return seasonYear;
            }
        }

        /// <summary>
        /// Nba and Nbdl seasons span two calendar years, so season year Y yields {Y, Y+1}.
        /// </summary>
        public override int[] SeasonYears
        {
            get
            {
                switch (SportType)
                {
                    case SportType.Nba:
                    case SportType.Nbdl:
                        return new int[] { SeasonYear, SeasonYear + 1 };
                    default:
                        return new int[] { SeasonYear };
                }
            }
        }

        /// <summary>
        /// Loading events are raised on the caller's thread and loaded events on a thread-pool
        /// thread after the first update pass. Because of this, listeners must not assume which
        /// thread they are called on.
        /// </summary>
        private void BeginUpdates()
        {
            ScoringRunEventId = string.Empty;

            switch (SportType)
            {
                case SportType.Nba:
                    _historicalDataService = new RenlavanNbaHistoricalDataService();
                    break;
                case SportType.Nbdl:
                case SportType.Wnba:
                    _historicalDataService = new NgssNbaHistoricalDataService(SportType, _settingsManager);
                    break;
                default:
                    _historicalDataService = null;
                    break;
            };

            // Reset makes NeedsUpdate true at once, so the first UpdateData fetches all three
            // kinds of data regardless of earlier intervals.
            _nextGameDataUpdate.Reset();
            _nextStandingsUpdate.Reset();
            _nextScoreboardUpdate.Reset();

            OnGameDataLoading();
            OnStandingsLoading();
            OnScoreboardDataLoading();

            ThreadPool.QueueUserWorkItem(_ => 
            {
                if (HistoricalDataService != null)
                    HistoricalDataService.Refresh(SelectedGame);

                if ( _isNgssServiceStarted )
                    _ngssService.StartGameFeed(RenlavanNbaDataProvider.GetRosterName(SportType), SelectedGame);
                                    
                // The timer is armed only after this first pass, and only if Stop has not run in
                // the meantime.
                UpdateData();                
                StartUpdateTimer();

                OnGameDataLoaded();
                OnStandingsLoaded();
                OnScoreboardDataLoaded();
            });
        }

        /// <summary>
        /// Only the timer and the game feed stop here; the historical service and all cached data
        /// are kept.
        /// </summary>
        private void EndUpdates()
        {
            StopUpdateTimer();

            if ( _isNgssServiceStarted )
                _ngssService.StopGameFeed();
        }

        /// <summary>
        /// Each step checks its own scheduler, so a tick may fetch nothing, one kind of data or all
        /// three.
        /// </summary>
        private void UpdateData()
        {
            UpdateGameDataFromRenlavan();
            UpdateStandingsFromRenlavan();
            UpdateScoreboardFromRenlavan();
        }

        /// <summary>
        /// Issues one blocking basic-data request per scheduled game. It skips the selected game
        /// and the summer league entries, which are the same instances PopulateSchedule put on the
        /// ignore list. A failing game is logged and left out while the rest are kept.
        /// </summary>
        private void UpdateScoreboardFromRenlavan()
        {
            if (_nextScoreboardUpdate.NeedsUpdate)
            {
                var games = new List<GameData>();

                LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaDataService), $"Updating scoreboard...");

                foreach (var game in _scheduledGames)
                {
                    if (game.Id == SelectedGame.Id)
                        continue;

                    if (_scoreboardGamesToIgnore.Contains(game))
                        continue;

                    try
                    {
                        var gameData = RenlavanNbaDataProvider.GetBasicGameData(SportType, game.Id).GetAwaiter().GetResult();
                        gameData.UpdateTotals();
                        SportUtils.AssignGameDataReferences(gameData);

                        games.Add(gameData);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.LogError("sr.nba", nameof(RenlavanNbaDataService), $"Error updating scoreboard: {ex.Message}");
                    }
                }

                // Replaced wholesale so readers never see a partly filled list; the next refresh
                // is scheduled even when some games failed.
                _scoreboardData = games;

                // Schedule the next scoreboard update
                _nextScoreboardUpdate.Update();
                OnScoreboardDataUpdated();
            }
        }

        /// <summary>
        /// Fetches regular-season ("REG") standings and sets the ranking flags for Nba, Nbdl and
        /// Wnba; other sports keep the flags as returned.
        /// </summary>
        private void UpdateStandingsFromRenlavan()
        {
            if (_nextStandingsUpdate.NeedsUpdate)
            {
                try
                {
                    LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaDataService), $"Updating standings...");
                    var seasonStandings = RenlavanNbaDataProvider.GetStandings(SportType, SeasonYear, "REG").GetAwaiter().GetResult();

                    switch ( SportType )
                    {
                        case SportType.Nba:
                        case SportType.Nbdl:
                            seasonStandings.HasLeagueRanking = false;
                            seasonStandings.HasConferenceRanking = true;
                            seasonStandings.HasDivisionRanking = true;
                            break;
                        case SportType.Wnba:
                            seasonStandings.HasLeagueRanking = true;
                            seasonStandings.HasConferenceRanking = true;
                            seasonStandings.HasDivisionRanking = false;
                            break;
                    }

                    _seasonStandings = seasonStandings;
                    if ( SportType == SportType.Nba)
                    {
                        // If this second fetch throws, the regular standings are already stored
                        // but OnStandingsUpdated is not raised.
                        _istStandings = RenlavanNbaDataProvider.GetStandings(SportType, SeasonYear, "IST").GetAwaiter().GetResult();
                    }
                    OnStandingsUpdated();
                }
                catch ( Exception ex )
                {
                    LogManager.Instance.LogError("sr.nba", nameof(RenlavanNbaDataService), $"Error updating standings: {ex.Message}");
                }

                // Schedule the next standings update
                _nextStandingsUpdate.Update();
            }
        }

        /// <summary>
        /// Does nothing when NGSS is enabled, since the feed supplies game data then.
        /// </summary>
        private void UpdateGameDataFromRenlavan()
        {
            if ( _settingsManager.EnableNgss )
                return;

            if (_nextGameDataUpdate.NeedsUpdate)
            {
                try
                {
                    LogManager.Instance.LogMessage("sr.nba", nameof(RenlavanNbaDataService), $"Updating game data...");
                    var fullGameData = RenlavanNbaDataProvider.GetFullGameData(SportType, SelectedGame.Id).GetAwaiter().GetResult();
                    fullGameData.UpdateTotals();

                    if (HistoricalDataService != null)
                        HistoricalDataService.UpdateGameData(fullGameData);

                    SportUtils.AssignGameDataReferences(fullGameData);
                    _currentGameData = fullGameData;

                    // A final game is refreshed every 5 minutes, a live one every 15 seconds.
                    _nextGameDataUpdate.SetInterval(fullGameData.IsFinal ? TimeSpan.FromMinutes(5) : TimeSpan.FromSeconds(15));
                    _nextGameDataUpdate.Update();
                    OnGameDataUpdated();
                }
                catch( Exception ex )
                {
                    // Update is not called on failure, so NeedsUpdate stays true and the fetch is
                    // retried on the next one-second tick.
                    LogManager.Instance.LogError("sr.nba", nameof(RenlavanNbaDataService), $"Error updating game data: {ex.Message}");
                }
            }
        }
        #endregion

        #region Timer Functions

        /// <summary>
        /// Compares local DateTime.Now with the next due time: Update sets that time to now plus
        /// the interval, and Reset sets it to DateTime.MinValue so it is due at once.
        /// </summary>
        private class UpdateScheduler
        {
            public UpdateScheduler(TimeSpan interval)
            {
                _interval = interval;
            }

            public bool NeedsUpdate
            {
                get => DateTime.Now >= _nextUpdate;
            }

            public void SetInterval( TimeSpan interval ) => _interval = interval;

            public void Update() => _nextUpdate = DateTime.Now.Add(_interval);

            public void Reset() => _nextUpdate = DateTime.MinValue;

            private TimeSpan _interval = TimeSpan.FromSeconds(60);
            private DateTime _nextUpdate = DateTime.MinValue;
        }

        /// <summary>
        /// Starting intervals; game data changes its own interval after each successful fetch.
        /// </summary>
        private UpdateScheduler _nextGameDataUpdate = new UpdateScheduler(TimeSpan.FromSeconds(15));
        private UpdateScheduler _nextStandingsUpdate = new UpdateScheduler(TimeSpan.FromMinutes(1));
        private UpdateScheduler _nextScoreboardUpdate = new UpdateScheduler(TimeSpan.FromMinutes(1));

        private void InitializeUpdateTimer()
        {
            // Don't tie the timer to the game data service, since we may want to retain the caches after the game data service is stopped
            _updateTimer = new Timer() { AutoReset = false, Interval = 1000 };
            _updateTimer.Elapsed += UpdateTimer_Elapsed;
        }

        /// <summary>
        /// Shares a lock with Stop, so a load or tick that ends after Stop leaves the timer stopped.
        /// </summary>
        private void StartUpdateTimer()
        {
            lock (_timerLock)
            {
                if (IsStarted)
                    _updateTimer.Start();
            }
        }

        private void StopUpdateTimer() => _updateTimer.Stop();

        private readonly object _timerLock = new object();

        /// <summary>
        /// Runs on a thread-pool thread; re-arming goes through StartUpdateTimer, so a tick that
        /// ends after Stop does not restart the timer.
        /// </summary>
        private void UpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateData();
            StartUpdateTimer();
        }
        #endregion

        /// <summary>
        /// Filled by PopulateSchedule with summer league games and read by
        /// UpdateScoreboardFromRenlavan to skip them.
        /// </summary>
        private List<ScheduledGame> _scoreboardGamesToIgnore = new List<ScheduledGame>();
    }
}
