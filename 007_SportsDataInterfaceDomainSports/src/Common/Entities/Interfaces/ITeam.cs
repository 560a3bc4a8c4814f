/*
 * Team within a game: metadata, a win/loss record and its players.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {
	using System.Collections.Generic;

	public interface ITeam : IGameEntity {
		#region Properties

		ITeamMetadata Metadata { get; set; }

		/// <summary>
		/// Wins and Losses are nullable, so a record can be absent. WinRatio is a plain double.
		/// </summary>
		int? Wins { get; }
		int? Losses { get; }
		double WinRatio { get; }

		IEnumerable<IPlayer> Players { get; }
		#endregion
	}
}
