/*
 * Team page option that says whether to use the roster's preferred team.
 */
namespace SportsDataInterface.Domain.Sports.Common.Projects {
	public interface ITeamPageProperties
	{
		bool UsePreferredTeam { get; }
	}
}
