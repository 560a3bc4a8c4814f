/*
 * Kind of table a stat filter feeds: none, player or team.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	public enum StatFilterDataTableType {
		None,
		Player,
		Team,
	}
}
