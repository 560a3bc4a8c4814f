/*
 * Base basketball performer contract: game data, per-period performances and a whole-game total.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities {
	using System.Collections.Generic;

	#region Interface
	
	public interface IPerformer  {
		#region Properties

		GameData GameData { get; }
		IEnumerable<Performance> Periods { get; }
		Performance GamePerformance { get; }

		/// <summary>
		/// Recomputes GamePerformance, presumably from the period entries.
		/// </summary>
		void UpdateGamePerformance();
		/// <summary>
		/// Takes a lower and upper period number and returns a performance for that range.
		/// </summary>
		Performance GetPerformance(int minimumPeriod, int maximumPeriod);

		#endregion
	}
	#endregion
}
