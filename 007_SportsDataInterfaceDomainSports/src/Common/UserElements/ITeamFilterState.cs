/*
 * User element state that produces team filter data.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	using SportsDataInterface.Domain.UserElements;

	#region Interface

	public interface ITeamFilterState : IUserElementState {
		ITeamFilterData GetData();
	}

	#endregion
}
