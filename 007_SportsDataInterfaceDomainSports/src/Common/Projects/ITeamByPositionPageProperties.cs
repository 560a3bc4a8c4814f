/*
 * Team page option that adds sorting by position to the preferred-team flag.
 */
namespace SportsDataInterface.Domain.Sports.Common.Projects {
	public interface ITeamByPositionPageProperties : ITeamPageProperties {
		bool SortByPosition { get; }
	}
}
