/*
 * User element state that produces stat filter data.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	using SportsDataInterface.Domain.UserElements;

	#region Interface

	public interface IStatFilterState : IUserElementState {
		IStatFilterData GetData();
	}

	#endregion
}
