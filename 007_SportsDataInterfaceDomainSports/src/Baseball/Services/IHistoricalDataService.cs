/*
 * Contract for refreshing baseball historical data for a scheduled game and applying it to live
 * game data.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Services {
    using SportsDataInterface.Domain.Sports.Common.Entities;
    using SportsDataInterface.Domain.Sports.Baseball.Entities;
    using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;

    public interface IHistoricalDataService {
        #region Methods
        /// <summary>
        /// Refresh takes the scheduled game, and UpdateGameData takes game data to update.
        /// </summary>
        void Refresh(ScheduledGame scheduledGame);
        /// <summary>
        /// The parameter type is fully qualified so that it names the baseball GameData while two
        /// entity namespaces are imported.
        /// </summary>
        void UpdateGameData(SportsDataInterface.Domain.Sports.Baseball.Entities.GameData gameData);
        #endregion
    }
}
