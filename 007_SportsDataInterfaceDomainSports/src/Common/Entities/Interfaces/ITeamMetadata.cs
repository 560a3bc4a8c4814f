/*
 * Read-only identity and naming data for a team.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {

	public interface ITeamMetadata
	{
		#region Properties

		string Name { get; }
		string Alias { get; }
		string	Market { get; }
		string Id { get; }

		#endregion
	}
}
