/*
 * Abstract base for basketball data sources. Subclasses supply the game, standings, schedule and
 * scoreboard data, implement Start, Stop and PopulateSchedule, and announce changes through the
 * protected On* raisers. The three Updated events for game data, standings and scoreboard are
 * dropped while IsStarted is false. Started, Stopped and the Loading and Loaded events fire
 * whatever IsStarted holds. ScoringRunEventId raises its own event only on a real change, and
 * SetField gives subclasses the same change-only behaviour for PropertyChanged.
 */
using SportsDataInterface.Domain.Extensions;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TVGraphics.Tokens;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public abstract class BasketballDataService : IBasketballDataService
    {
        /// <summary>
        /// Starts as an empty string, so setting ScoringRunEventId to an empty string before any
        /// other value raises no event.
        /// </summary>
        private string _scoringRunEventId = string.Empty;

        public abstract string Name { get; }
        public abstract string Namespace { get; }
        public abstract Tokenizer DataTokenizer { get; }
        public abstract GameData CurrentGameData { get; }
        public abstract SeasonStandings SeasonStandings { get; }
        public virtual ScheduledGame SelectedGame { get; set; } = null;
        public abstract IEnumerable<ScheduledGame> ScheduledGames { get; }
        public abstract IEnumerable<GameData> ScoreboardData { get; }
        public abstract int[] SeasonYears { get; }
        /// <summary>
        /// Null unless a subclass overrides it, so callers must handle a missing historical source.
        /// </summary>
        public virtual IHistoricalDataService HistoricalDataService { get; } = null;
        /// <summary>
        /// Setting this raises no event itself; it only gates the Updated raisers below.
        /// </summary>
        public virtual bool IsStarted { get; set; } = false;

        /// <summary>
        /// Explicit interface member so ISportDataService callers receive the same object as the
        /// typed CurrentGameData, seen as IGameData.
        /// </summary>
        IGameData ISportDataService.CurrentGameData => CurrentGameData;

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

        public event EventHandler ScoringRunEventIdChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual string ScoringRunEventId
        {
            get => _scoringRunEventId;
            set
            {
                // String inequality compares by value, so reassigning the same id is a no-op; null
                // and an empty string count as different, so null to "" raises the event.
                if (_scoringRunEventId != value)
                {
                    _scoringRunEventId = value;
                    ScoringRunEventIdChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// With no argument, CallerMemberName fills in the name of the calling property, so a
        /// setter can just call OnPropertyChanged().
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Compares with EqualityComparer&lt;T&gt;.Default and returns false with no event when
        /// equal. Otherwise it stores the value, raises PropertyChanged for the caller's name and
        /// returns true. Example: field 3 and value 3 gives false; value 4 sets the field to 4,
        /// raises the event and returns true.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public abstract Task PopulateSchedule(DateTime gameDate);
        public abstract void Start();
        public abstract void Stop();

        protected virtual void OnStarted() => Started?.Invoke(this, EventArgs.Empty);
        protected virtual void OnStopped() => Stopped?.Invoke(this, EventArgs.Empty);
        protected virtual void OnGameDataLoading() => GameDataLoading?.Invoke(this, EventArgs.Empty);
        protected virtual void OnGameDataLoaded() => GameDataLoaded?.Invoke(this, EventArgs.Empty);
        /// <summary>
        /// Updates arriving while IsStarted is false are discarded, not queued, so a subscriber
        /// sees nothing until the service is started again.
        /// </summary>
        protected virtual void OnGameDataUpdated()
        {
            if (!IsStarted) return;
            GameDataUpdated?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnStandingsLoading() => StandingsLoading?.Invoke(this, EventArgs.Empty);
        protected virtual void OnStandingsLoaded() => StandingsLoaded?.Invoke(this, EventArgs.Empty);
        protected virtual void OnStandingsUpdated()
        {
            if (!IsStarted) return;
            StandingsUpdated?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnScoreboardDataLoading() => ScoreboardDataLoading?.Invoke(this, EventArgs.Empty);
        protected virtual void OnScoreboardDataLoaded() => ScoreboardDataLoaded?.Invoke(this, EventArgs.Empty);
        protected virtual void OnScoreboardDataUpdated()
        {
            if (!IsStarted) return;
            ScoreboardDataUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
