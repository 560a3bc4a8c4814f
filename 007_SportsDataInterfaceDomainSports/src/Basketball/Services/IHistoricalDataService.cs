/*
 * Contract for refreshing basketball historical data for a scheduled game and applying it to game
 * data.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Services {
    using SportsDataInterface.Domain.Sports.Common.Entities;
    using Entities;
    using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;

    public interface IHistoricalDataService {
        #region Methods
        void Refresh(ScheduledGame scheduledGame);

        /// <summary>
        /// GameData here resolves through the relative Entities using to the basketball type.
        /// </summary>
        void UpdateGameData(GameData gameData);
        #endregion
    }
}
