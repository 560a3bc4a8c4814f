/*
 * Roster team with hometown, nickname, city code, a preferred-team flag and its players.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {
	using System.Collections.Generic;
	public interface IRosterTeam : IRosterEntity
	{
		#region Properties
		string Hometown { get; }
		string Nickname { get; }
		string CityCode { get; }
		/// <summary>
		/// Matches ITeamPageProperties.UsePreferredTeam.
		/// </summary>
		bool IsPreferredTeam { get; }
		IEnumerable<IRosterPlayer> Players { get; }
		#endregion
	}
}
