/*
 * Contracts for baseball performers that hold split performances alongside whole-game and
 * runners-in-scoring-position game figures.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities {
	using System.Collections.Generic;

	public interface ISplitPerformer {
		#region Properties

		string Id { get; }
		IEnumerable<SplitPerformance> SplitPerformances { get; }

		/// <summary>
		/// Lets a service store or replace one split performance on the performer.
		/// SplitPerformances then exposes it.
		/// </summary>
		void SetSplitPerformance(SplitPerformance splitPerformance);

		Performance GamePerformance { get; }

		Performance GameRispPerformance { get; }

		Performance GameRispTwoOutsPerformance { get; }

		#endregion
	}

	/// <summary>
	/// Adds a season-wide performance on top of the per-game and split figures.
	/// </summary>
	public interface ISeasonSplitPerformer : ISplitPerformer {
		#region Properties

		Performance SeasonPerformance { get; }

		#endregion
	}
}
