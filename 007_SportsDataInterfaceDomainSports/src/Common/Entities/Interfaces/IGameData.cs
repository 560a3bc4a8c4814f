/*
 * Minimal game contract shared across sports: an id, a scheduled time and the two teams.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {
	using System;

	public interface IGameData {
		#region Properties

		string Id { get; }
		DateTime ScheduledDateTime { get; }

		ITeam AwayTeam { get; }
		ITeam HomeTeam { get; }

		#endregion
	}
}
