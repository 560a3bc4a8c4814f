/*
 * Base for game-bound entities such as teams and players, linking each to its game and to an
 * optional roster and source identity.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {

	#region Enums & Constants

	public interface IGameEntity {
		#region Properties

		string Id { get; }

		IGameData GameData { get; set; }

		/// <summary>
		/// HasRosterMapping sits beside the roster name and id, and the source name and id are kept
		/// separately.
		/// </summary>
		bool HasRosterMapping { get; set; }
		string RosterName { get; set; }
		string RosterId { get; set; }
		string SourceName { get; set; }
		string SourceId { get; set; }
		#endregion
	}
	#endregion
}
