/*
 * Teams and player lists that a player filter works from and selects.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	using System.Collections.Generic;
	using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

	#region Interface

	public interface IPlayerFilterData {
		ITeam AwayTeam { get; }
		ITeam HomeTeam { get; }

		/// <summary>
		/// Mutable List properties, so callers can change their contents.
		/// </summary>
		List<IPlayer> AwayPlayers { get; }
		List<IPlayer> HomePlayers { get; }
		List<IPlayer> SelectedPlayers { get; }
	}
	#endregion
}
