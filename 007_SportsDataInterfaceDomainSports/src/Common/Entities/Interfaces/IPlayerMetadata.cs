/*
 * Descriptive player data: name parts, jersey, physical figures, birth date and team metadata.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {

	public interface IPlayerMetadata
	{
		#region Properties
		/// <summary>
		/// FullName is get-only, while the name parts beside it are settable.
		/// </summary>
		string FullName { get; }
		string FirstName { get; set; }
		string LastName { get; set; }
		string JerseyNumber { get; set; }
		double Height { get; set; }
		double Weight { get; set; }
		/// <summary>
		/// BirthDate is a string, not a DateTime.
		/// </summary>
		string BirthDate { get; set; }
		ITeamMetadata TeamMetadata { get; set; }
		#endregion
	}
}
