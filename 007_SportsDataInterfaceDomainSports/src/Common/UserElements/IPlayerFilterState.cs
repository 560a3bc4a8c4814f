/*
 * User element state that produces player filter data.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	using SportsDataInterface.Domain.UserElements;

	#region Interface

	public interface IPlayerFilterState : IUserElementState {
		IPlayerFilterData GetData();
	}

	#endregion
}
