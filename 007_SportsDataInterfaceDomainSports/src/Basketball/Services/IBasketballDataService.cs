/*
 * Contract for the basketball data service. It mirrors the baseball one, covering the selected
 * game, standings, schedule, scoreboard, historical data and start/stop. It adds a scoring-run
 * event id that carries its own change event.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Services {
    using SportsDataInterface.Domain.Sports.Common.Entities;
    using SportsDataInterface.Domain.Sports.Common.Services;
    using SportsDataInterface.Domain.Sports.Basketball.Entities;
    using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IBasketballDataService : ISportDataService {
        #region Events

        /// <summary>
        /// Paired with the ScoringRunEventId property, whose setter can be expected to raise this
        /// event.
        /// </summary>
        event EventHandler ScoringRunEventIdChanged;

        #endregion
        #region Properties

        /// <summary>
        /// Reports whether Start has run without a later Stop.
        /// </summary>
        bool IsStarted { get; }

        ScheduledGame SelectedGame { get; set; }

        SeasonStandings SeasonStandings { get; }

        IEnumerable<ScheduledGame> ScheduledGames { get; }

        IEnumerable<GameData> ScoreboardData { get; }
        IHistoricalDataService HistoricalDataService { get; }
        int[] SeasonYears { get; }
        /// <summary>
        /// Read-write, unlike most members here, and watched through ScoringRunEventIdChanged.
        /// </summary>
        string ScoringRunEventId { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Asynchronous. Await it before reading ScheduledGames for the given date.
        /// </summary>
        Task PopulateSchedule(DateTime gameDate);

        void Start();

        void Stop();

        #endregion
    }
}
