using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    /// <summary>
    /// serves as the base class for all baseball dataservice implementations
    /// </summary>
    public abstract class BaseballDataService : IBaseballDataService
    {
        /// <summary>
        /// gets the extensible object name for the data service
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// gets the extensible object namespace for the data service
        /// </summary>
        public abstract string Namespace { get; }

        /// <summary>
        /// gets the data tokenizer associated with the data service
        /// </summary>
        public abstract Tokenizer DataTokenizer { get; }

        /// <summary>
        /// Each page context reads this once when it is built. The page service reads it each time
        /// it evaluates the SelectedGame variables.
        /// </summary>
        public abstract GameData CurrentGameData { get; set; }

        /// <summary>
        /// gets the standings data for the current year
        /// </summary>
        public abstract SeasonStandings SeasonStandings { get; set; }

        /// <summary>
        /// gets the list of games for the current date
        /// </summary>
        public abstract IEnumerable<ScheduledGame> ScheduledGames { get; }

        /// <summary>
        /// gets the data for the scoreboard
        /// </summary>
        public abstract IEnumerable<GameData> ScoreboardData { get; }

        /// <summary>
        /// gets the available years for the league
        /// </summary>
        public abstract int[] SeasonYears { get; }

        /// <summary>
        /// populates the schedule for the specified date
        /// </summary>
        /// <param name="gameDate"></param>
        /// <returns></returns>
        public abstract Task PopulateSchedule(DateTime gameDate);

        /// <summary>
        /// This flag gates the three Updated events below. While it is false, game, standings and
        /// scoreboard updates raise nothing, but the Loading and Loaded events still fire.
        /// </summary>
        public virtual bool IsStarted { get; set; } = false;

        public abstract void Start();

        public abstract void Stop();

        /// <summary>
        /// Derived classes can raise these events only through the On... methods, because a
        /// field-like event can be invoked only inside its declaring class.
        /// </summary>
        public event EventHandler Started;

        public event EventHandler Stopped;

        public event EventHandler GameDataLoading;

        public event EventHandler GameDataLoaded;

        public event EventHandler GameDataUpdated;

        public event EventHandler StandingsLoading;

        public event EventHandler StandingsLoaded;

        public event EventHandler StandingsUpdated;

        public event EventHandler ScoreboardDataLoading;

        public event EventHandler ScoreboardDataLoaded;

        public event EventHandler ScoreboardDataUpdated;

        /// <summary>
        /// gets the optional historical service to use
        /// when fetching historical data
        /// </summary>
        public virtual IHistoricalDataService HistoricalDataService { get; } = null;

        /// <summary>
        /// returns the current selected game from the schedule control
        /// </summary>
        public ScheduledGame SelectedGame { get; set; }

        /// <summary>
        /// specifies the current game data
        /// </summary>
        IGameData ISportDataService.CurrentGameData { get => CurrentGameData; }

        /// <summary>
        /// Raised by OnPropertyChanged, normally through SetField.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// raises the property changed event
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers this does nothing and throws nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// tries to set the field value and raises the
        /// property changed if the value has changed
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the default equality comparer for T, so reference types without their own
            // Equals are compared by reference. An equal value leaves the field untouched, raises
            // no event and returns false.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;

            field = value;
            // The field is assigned before the event is raised, so handlers read the new value.
            OnPropertyChanged(propertyName);

            return true;
        }

        /// <summary>
        /// raises the start event
        /// </summary>
        protected virtual void OnStarted()
        {
            Started?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the stop event
        /// </summary>
        protected virtual void OnStopped()
        {
            Stopped?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the game data loading event
        /// </summary>
        protected virtual void OnGameDataLoading()
        {
            GameDataLoading?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the game data loaded event
        /// </summary>
        protected virtual void OnGameDataLoaded()
        {
            GameDataLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the game data updated event
        /// </summary>
        protected virtual void OnGameDataUpdated()
        {
            // Updates that arrive before Start, or after IsStarted goes back to false, are
            // dropped, not queued.
            if (!IsStarted) return;

            GameDataUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the standings loading event
        /// </summary>
        protected virtual void OnStandingsLoading()
        {
            StandingsLoading?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the standings loaded event
        /// </summary>
        protected virtual void OnStandingsLoaded()
        {
            StandingsLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the standings updated event
        /// </summary>
        protected virtual void OnStandingsUpdated()
        {
            // Same IsStarted gate as the game data updates.
            if (!IsStarted) return;

            StandingsUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the scoreboard data loading event
        /// </summary>
        protected virtual void OnScoreboardDataLoading()
        {
            ScoreboardDataLoading?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the scoreboard data loaded event
        /// </summary>
        protected virtual void OnScoreboardDataLoaded()
        {
            ScoreboardDataLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// raises the scoreboard data updated event
        /// </summary>
        protected virtual void OnScoreboardDataUpdated()
        {
            // Same IsStarted gate as the game data updates.
            if (!IsStarted) return;

            ScoreboardDataUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
