/*
 * Basketball performer that adds career figures on top of season and postseason ones.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities {
	#region Interface
	
	public interface ICareerPerformer : ISeasonPerformer {
		#region Properties

		HistoricalPerformance CareerPerformance { get; }

		#endregion
	}
	
	#endregion
}
