/*
 * Polls a selected baseball game's data, the season standings and a scoreboard of the other
 * scheduled games. It uses either the Renlavan source or MlbApi, chosen by the selected league's
 * Source. Start sets IsStarted and queues background work that refreshes the cache and historical
 * data, runs UpdateData once and then starts a one-shot one-second timer, whose handler runs
 * UpdateData again and restarts the timer while the service is started. Each of the three update
 * steps has its own UpdateScheduler, so the timer ticks often but each step fetches only when its
 * interval is due. Fetched standings feed UpdateRecordsFromStandings, which overwrites team wins
 * and losses on game and scoreboard data. The scoreboard covers only the games that
 * PopulateSchedule placed in _scheduledGames.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Tokens;
using SportsDataInterface.Plugins.RenlavanMlb.Infrastructure;
using SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using TVGraphics.Tokens;
using Timer = System.Timers.Timer;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services
{
    public class RenlavanMlbDataService : BaseballDataService
    {
        /// <summary>
        /// Replaced as a whole on each successful game-data fetch rather than mutated in place.
        /// </summary>
        private GameData _currentGameData;
        private SeasonStandings _seasonStandings;

        /// <summary>
        /// Due-time gate: NeedsUpdate is true once the clock reaches _nextUpdate, Update pushes
        /// that time to now plus the interval, and Reset makes the next check due at once. For
        /// example, with a 15 second interval and Update called at time T, NeedsUpdate stays false
        /// until T+15s.
        /// </summary>
        private class UpdateScheduler
        {
            /// <summary>
            /// The only constructor overwrites this value, so the 60 second default never takes
            /// effect.
            /// </summary>
            private TimeSpan _interval = TimeSpan.FromSeconds(60);
            private DateTime _nextUpdate = DateTime.MinValue;

            public UpdateScheduler(TimeSpan interval)
            {
                _interval = interval;
            }

            public bool NeedsUpdate => DateTime.Now >= _nextUpdate;

            /// <summary>
            /// Changes only the gap used by the next Update call; the due time already set is left
            /// as it is.
            /// </summary>
            public void SetInterval(TimeSpan interval) => _interval = interval;
            public void Update() => _nextUpdate = DateTime.Now.Add(_interval);
            public void Reset() => _nextUpdate = DateTime.MinValue;
        }

        private RenlavanMlbSettingsManager _settingsManager;
        private RenlavanMlbCacheService _cacheService;
        /// <summary>
        /// Replaced by PopulateSchedule and read by the scoreboard update; it is never edited in
        /// place.
        /// </summary>
        private List<ScheduledGame> _scheduledGames = new();
        private List<GameData> _scoreboardData = new();
        private List<SportLeague> _leagues = new();

        /// <summary>
        /// Used wherever SelectedSportLeague is null; its Source "RenlavanApi" selects the Renlavan
        /// branch in each source switch.
        /// </summary>
        private SportLeague _defaultSportLeague = new()
        {
            Name = "MLB",
            Alias = "MLB",
            SourceId = "mlb",
            Source = "RenlavanApi"
        };
        public SportLeague SelectedSportLeague { get; set; } = null;

        #region Update Mechanism
        /// <summary>
        /// Starting intervals; the game-data interval is then switched between 15 seconds and 5
        /// minutes after each successful fetch.
        /// </summary>
        private UpdateScheduler _nextGameDataUpdate = new(TimeSpan.FromSeconds(15));
        private UpdateScheduler _nextStandingsUpdate = new(TimeSpan.FromMinutes(1));
        private UpdateScheduler _nextScoreboardUpdate = new(TimeSpan.FromMinutes(1));

        private Timer _updateTimer = null;

        /// <summary>
        /// AutoReset is false, so each Start fires the timer once and ticks cannot overlap; the
        /// handler restarts the timer only after UpdateData returns, so ticks fall about one second
        /// after the previous pass ends.
        /// </summary>
        private void InitializeUpdateTimer()
        {
            _updateTimer = new Timer()
            {
                AutoReset = false,
                Interval = 1000
            };

            _updateTimer.Elapsed += UpdateTimer_Elapsed;
        }

        /// <summary>
        /// Shares a lock with Stop, so a load or tick that ends after Stop leaves the timer stopped.
        /// </summary>
        private void StartUpdateTimer()
        {
            lock (_timerLock)
            {
                if (this.IsStarted)
                    _updateTimer.Start();
            }
        }

        /// <summary>
        /// Called only from EndUpdates, which Stop runs while holding _timerLock.
        /// </summary>
        private void StopUpdateTimer() => _updateTimer.Stop();

        private readonly object _timerLock = new object();

        /// <summary>
        /// Runs on a thread-pool thread. UpdateData blocks on every fetch, so a slow provider
        /// delays the next tick instead of stacking ticks.
        /// </summary>
        private void UpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateData();
            StartUpdateTimer();
        }
        #endregion

        /// <summary>
        /// Creates the timer without starting it; the cache service and the historical service
        /// built on it share the given settings manager.
        /// </summary>
        public RenlavanMlbDataService(RenlavanMlbSettingsManager settingsManager)
        {
            _settingsManager = settingsManager;
            _cacheService = new RenlavanMlbCacheService(settingsManager);
            HistoricalDataService = new RenlavanMlbHistoricalDataService(_cacheService);
            InitializeUpdateTimer();
        }

        #region IDataService Implementation

        public override string Name => "Renlavan MLB Data Service";

        public override string Namespace => "renlavan.mlb";

        /// <summary>
        /// Returns a new tokenizer bound to this service on every access.
        /// </summary>
        public override Tokenizer DataTokenizer => new RenlavanMlbTokenizer(this);

        public override IHistoricalDataService HistoricalDataService { get; }

        public override GameData CurrentGameData { get => _currentGameData; set => _currentGameData = value; }
        public override SeasonStandings SeasonStandings { get => _seasonStandings; set => _seasonStandings = value; }

        public override IEnumerable<ScheduledGame> ScheduledGames => _scheduledGames;

        public override IEnumerable<GameData> ScoreboardData => _scoreboardData;

        public IEnumerable<SportLeague> SportLeagues => _leagues;

        /// <summary>
        /// Builds into a local list and assigns it even after a logged failure, so a failed fetch
        /// replaces the previous schedule with an empty one. An unrecognised league Source also
        /// leaves games null and gives an empty schedule.
        /// </summary>
        public override async Task PopulateSchedule(DateTime gameDate)
        {
            var scheduledGames = new List<ScheduledGame>();

            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbDataService", "Updating game schedule for " + gameDate.ToShortDateString() + "...");

            try
            {
                List<ScheduledGame> games = null;

                // With no league selected, this falls back to the Renlavan MLB league.
                SportLeague league = this.SelectedSportLeague ?? _defaultSportLeague;

                switch (league.Source)
                {
                    case "RenlavanApi":
                        games = await RenlavanMlbDataProvider.GetScheduledGames(gameDate);
                        break;
                    case "MlbApi":
                        games = await MlbApiDataProvider.GetScheduledGames(league.SourceId, gameDate);
                        break;
                }

                if (games != null)
                {
                    LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbDataService", $"Found {games.Count} games on {gameDate.ToShortDateString()}");
                    foreach (ScheduledGame game in games)
                    {
                        scheduledGames.Add(game);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError("sr.mlb", "RenlavanMlbDataService", "Unable to update game schedule: " + ex.Message);
            }

            // False sorts before true, so valid games come first, each group ordered by time. For
            // example, invalid at 13:00, valid at 19:00 and valid at 16:00 become 16:00, 19:00,
            // 13:00.
            this._scheduledGames = scheduledGames.OrderBy(game => !game.IsValid).ThenBy(game => game.ScheduledDateTime).ToList();
        }

        /// <summary>
        /// Clears first. Without exhibition games only the default Renlavan league is listed; with
        /// them only the MlbApi leagues are listed, and a failed fetch leaves the list empty.
        /// </summary>
        public async Task PopulateLeagues(bool enableExhibitionGames)
        {
            this._leagues.Clear();

            if (!enableExhibitionGames)
            {
                this._leagues.Add(_defaultSportLeague);
            }
            else
            {
                try
                {
                    List<SportLeague> leagues = await MlbApiDataProvider.GetSportLeagues();
                    foreach (SportLeague league in leagues)
                    {
                        this._leagues.Add(league);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Instance.LogError("sr.mlb", "RenlavanMlbDataService", "Unable to load exhibition sport leagues: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// IsStarted is set before BeginUpdates so the StartUpdateTimer call in the queued work
        /// sees it and starts the timer.
        /// </summary>
        public override void Start()
        {
            Console.WriteLine(SelectedGame.Id);
            Console.WriteLine(SelectedGame.AwayTeamId);
            Console.WriteLine(SelectedGame.HomeTeamId);

            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbDataService", "Starting service");

            this.IsStarted = true;
            this.OnStarted();

            this.BeginUpdates();
        }

        public override void Stop()
        {
            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbDataService", "Stopping service");

            // Holding _timerLock means a concurrent StartUpdateTimer either runs first, and its
            // timer is stopped here, or runs after and finds IsStarted false.
            lock (_timerLock)
            {
                this.EndUpdates();

                this.IsStarted = false;
            }
            this.OnStopped();
        }

        /// <summary>
        /// Falls back to the current year when no game is selected; otherwise it is the year of the
        /// selected game's scheduled time.
        /// </summary>
        private int SeasonYear
        {
            get
            {
                if (base.SelectedGame == null)
                {
                    return DateTime.Today.Year;
                }
                else
                {
                    return base.SelectedGame.ScheduledDateTime.Year;
                }
            }
        }
        public override int[] SeasonYears => new int[] { this.SeasonYear };
        #endregion

        #region Update Methods
        /// <summary>
        /// Resetting all three schedulers makes the first pass fetch everything, whatever due times
        /// a previous run left. Loading events are raised before the work is queued, and Loaded
        /// events are raised only after the first pass and the timer start.
        /// </summary>
        private void BeginUpdates()
        {
            _nextGameDataUpdate.Reset();
            _nextStandingsUpdate.Reset();
            _nextScoreboardUpdate.Reset();

            OnGameDataLoading();
            OnStandingsLoading();
            OnScoreboardDataLoading();

            ThreadPool.QueueUserWorkItem(state =>
            {
                // Blocks the pool thread until the cache refresh for the selected game's date
                // finishes, so the historical refresh and the first UpdateData run after it.
                _cacheService.Update(base.SelectedGame.ScheduledDateTime).GetAwaiter().GetResult();

                if (HistoricalDataService != null)
                {
                    this.HistoricalDataService.Refresh(this.SelectedGame);
                }

                this.UpdateData();

                this.StartUpdateTimer();

                this.OnGameDataLoaded();
                this.OnStandingsLoaded();
                this.OnScoreboardDataLoaded();
            });
        }

        private void EndUpdates()
        {
            this.StopUpdateTimer();
        }

        /// <summary>
        /// Game data runs before standings, so it uses the standings from an earlier pass. On the
        /// first pass after Start, _seasonStandings is still null unless it was set beforehand, so
        /// game-data records come from standings only on a later game-data fetch.
        /// </summary>
        private void UpdateData()
        {
            UpdateGameDataFromRenlavan();
            UpdateStandingsFromRenlavan();
            UpdateScoreboardFromRenlavan();
        }

        private void UpdateGameDataFromRenlavan()
        {
            if (_nextGameDataUpdate.NeedsUpdate)
            {
                try
                {
                    SportLeague league = this.SelectedSportLeague ?? _defaultSportLeague;

                    LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbDataService", "Updating game data...");

                    GameDataFactory.SelectedGameId = base.SelectedGame.Id;

                    GameData data = null;

                    switch (league.Source)
                    {
                        case "RenlavanApi":
                            data = RenlavanMlbDataProvider.GetGameData(base.SelectedGame.Id).GetAwaiter().GetResult();
                            break;
                        case "MlbApi":
                            data = MlbApiDataProvider.GetGameData(base.SelectedGame.Id).GetAwaiter().GetResult();
                            break;
                    }

                    // Totals are computed before records are applied and references are assigned.
                    data.UpdateTotals();

                    // Standings and historical data come only from the Renlavan source, so
                    // MlbApi games keep whatever records their own payload carries.
                    if (league.Source == "RenlavanApi")
                    {
                        UpdateRecordsFromStandings(data);

                        if (HistoricalDataService != null)
                        {
                            this.HistoricalDataService.UpdateGameData(data);
                        }
                    }

                    SportUtils.AssignGameDataReferences(data);

                    _currentGameData = data;

                    // The 5 minute interval applies only when the game is final and has final
                    // pitching information. A final game without that information keeps polling
                    // every 15 seconds.
                    _nextGameDataUpdate.SetInterval(data.IsFinal && data.HasFinalPitchingInformation ? TimeSpan.FromMinutes(5) : TimeSpan.FromSeconds(15));
                    // Reached only on success; after a failure the due time stays in the past, so
                    // the fetch is retried on the next tick, about one second later.
                    _nextGameDataUpdate.Update();

                    OnGameDataUpdated();
                }
                catch (Exception ex)
                {
                    LogManager.Instance.LogError("sr.mlb", "RenlavanMlbDataService", "Error updating game data: " +  ex.Message);
                }
            }
        }

        private void UpdateStandingsFromRenlavan()
        {
            if (_nextStandingsUpdate.NeedsUpdate)
            {
                try
                {
                    LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbDataService", "Updating standings...");

                    // Standings always come from Renlavan's regular season ("REG") for the
                    // selected game's year, whatever the league source.
                    _seasonStandings = RenlavanMlbDataProvider.GetStandings(this.SelectedGame.ScheduledDateTime.Year, "REG").GetAwaiter().GetResult();

                    OnStandingsUpdated();
                }
                catch (Exception ex)
                {
                    LogManager.Instance.LogError("sr.mlb", "RenlavanMlbDataService", "Error updating standings: " + ex.Message);
                }

                // Outside the try, so a failed standings fetch still waits the full interval
                // before retrying and keeps the previous standings.
                _nextStandingsUpdate.Update();
            }
        }

        private void UpdateScoreboardFromRenlavan()
        {
            SportLeague league = this.SelectedSportLeague ?? _defaultSportLeague;

            // The scoreboard is built only for the Renlavan source. For other sources
            // _scoreboardData keeps its last contents.
            if (league.Source != "RenlavanApi")
            {
                return;
            }

            if (_nextScoreboardUpdate.NeedsUpdate)
            {
                // A fresh list is filled and then swapped in whole. The selected game is skipped,
                // and a game whose fetch fails is logged and left out, so the scoreboard can hold
                // fewer entries than the schedule. Games are fetched one after another, each
                // blocking.
                List<GameData> scoreboardData = new();

                LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbDataService", "Updating scoreboard...");

                foreach (ScheduledGame scheduledGame in this._scheduledGames)
                {
                    if (scheduledGame.Id == base.SelectedGame.Id)
                    {
                        continue;
                    }

                    try
                    {
                        GameData data = RenlavanMlbDataProvider.GetGameData(scheduledGame.Id).GetAwaiter().GetResult();

                        data.UpdateTotals();

                        SportUtils.AssignGameDataReferences(data);

                        scoreboardData.Add(data);

                        // Runs after Add on the same object, so the listed entry still receives
                        // the standings records.
                        UpdateRecordsFromStandings(data);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.LogError("sr.mlb", "RenlavanMlbDataService", "Error updating scoreboard: " + ex.Message);
                    }
                }

                _scoreboardData = scoreboardData;

                _nextScoreboardUpdate.Update();

                OnScoreboardDataUpdated();
            }
        }

        /// <summary>
        /// Acts only on games in progress or final, so a game that has not started keeps the
        /// records from its own payload. Standings are read once into a local, then flattened from
        /// conferences through divisions to teams and matched by team Id. A team with no matching
        /// entry keeps its current wins and losses.
        /// </summary>
        private void UpdateRecordsFromStandings(GameData gameData)
        {
            SeasonStandings seasonStandings = _seasonStandings;
            if ((!gameData.IsInProgress && !gameData.IsFinal) || seasonStandings is null)
            {
                return;
            }

            LogManager.Instance.LogMessage("sr.mlb", "RenlavanMlbDataService", "Updating " + gameData.AwayTeamName + " vs " + gameData.HomeTeamName + " records from standings...");

            List<TeamStandings> teamStandings = seasonStandings.Conferences.SelectMany(x => x.Divisions).SelectMany(x => x.Teams).ToList();

            if (gameData.AwayTeam != null)
            {
                TeamStandings standings = teamStandings.FirstOrDefault(x => x.Id == gameData.AwayTeam.Id);
                if (standings != null)
                {
                    gameData.AwayTeam.Wins = standings.Wins;
                    gameData.AwayTeam.Losses = standings.Losses;
                }
            }

            if (gameData.HomeTeam != null)
            {
                TeamStandings standings = teamStandings.FirstOrDefault(x => x.Id == gameData.HomeTeam.Id);
                if (standings != null)
                {
                    gameData.HomeTeam.Wins = standings.Wins;
                    gameData.HomeTeam.Losses = standings.Losses;
                }
            }
        }
        #endregion
    }
}
