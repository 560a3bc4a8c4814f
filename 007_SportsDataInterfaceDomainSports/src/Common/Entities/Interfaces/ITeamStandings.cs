/*
 * Team extended with division and conference rank and games-behind figures.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {

	public interface ITeamStandings : ITeam
	{
		#region Properties
		int DivisionRank { get; }
		int ConferenceRank { get; }
		/// <summary>
		/// Games behind is a double, so half-game values fit.
		/// </summary>
		double DivisionGamesBehind { get; }
		double ConferenceGamesBehind { get; }
		#endregion
	}
}
