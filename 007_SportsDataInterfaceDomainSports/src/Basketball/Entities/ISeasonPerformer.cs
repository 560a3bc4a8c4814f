/*
 * Basketball performer that adds season and postseason historical figures to the game contract.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities {
	#region Interface
	
	public interface ISeasonPerformer : IPerformer {

		#region Properties
		HistoricalPerformance SeasonPerformance { get; }
		/// <summary>
		/// Postseason figures are kept apart from SeasonPerformance.
		/// </summary>
		HistoricalPerformance PostseasonPerformance { get; }
		#endregion
	}
	
	#endregion
}
