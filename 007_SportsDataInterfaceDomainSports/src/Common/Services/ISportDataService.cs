/*
 * Shared sport data service contract. It has loading, loaded and updated events for game,
 * standings and scoreboard data, plus started and stopped events and the current game.
 */
namespace SportsDataInterface.Domain.Sports.Common.Services {
    using System;
	using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
    using SportsDataInterface.Domain.Services;

    public interface ISportDataService : IDataService {
		#region Properties

		/// <summary>
		/// Each data kind follows the same three-event pattern: Loading, then Loaded, with Updated
		/// for later changes.
		/// </summary>
		event EventHandler GameDataLoading;
        event EventHandler GameDataLoaded;
        event EventHandler GameDataUpdated;

        event EventHandler StandingsLoading;
        event EventHandler StandingsLoaded;
        event EventHandler StandingsUpdated;

        event EventHandler ScoreboardDataLoading;
        event EventHandler ScoreboardDataLoaded;
        event EventHandler ScoreboardDataUpdated;


        event EventHandler Started;
        event EventHandler Stopped;

        /// <summary>
        /// Typed as the common IGameData, so sport-neutral code can read it.
        /// </summary>
        IGameData CurrentGameData { get; }
	}

	#endregion
}
