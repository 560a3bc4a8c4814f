/*
 * Roster player, read-only: names, jersey, positions, physical figures, birth date and team.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {
	public interface IRosterPlayer : IRosterEntity {
		#region Properties
		string FirstName { get; }
		string LastName { get; }
		string JerseyNumber { get; }
		string Position { get; }
		/// <summary>
		/// Position and PrimaryPosition are separate values.
		/// </summary>
		string PrimaryPosition { get; }
		double Height { get; }
		double Weight { get; }
		string BirthDate { get; }
		IRosterTeam Team { get; }
		#endregion
	}
}
