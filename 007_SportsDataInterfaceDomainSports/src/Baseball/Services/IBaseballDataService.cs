/*
 * Contract for the baseball data service. It adds to the shared sport service a selected game,
 * standings, the day's schedule, scoreboard data, historical data and a start/stop lifecycle.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Services {
    using SportsDataInterface.Domain.Sports.Common.Entities;
    using SportsDataInterface.Domain.Sports.Common.Services;
    using SportsDataInterface.Domain.Sports.Baseball.Entities;
    using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IBaseballDataService : ISportDataService {
        #region Events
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
        /// <summary>
        /// A plain array of years, so callers get indexed access and a Length.
        /// </summary>
        int[] SeasonYears { get; }

        #endregion
        #region Methods

        /// <summary>
        /// Asynchronous. ScheduledGames reflects the given date only once the returned task
        /// completes.
        /// </summary>
        Task PopulateSchedule(DateTime gameDate);

        /// <summary>
        /// Start and Stop pair with IsStarted and with the Started and Stopped events from
        /// ISportDataService.
        /// </summary>
        void Start();

        void Stop();

        #endregion
    }
}
