/*
 * Player within a game, with position data, metadata and playing-state flags.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {

	#region Interface
	
	public interface IPlayer : IGameEntity {
		#region Properties

		string Position { get; set; }
		string PrimaryPosition { get; set; }
		IPlayerMetadata Metadata { get; set; }

		/// <summary>
		/// Both flags are read-only and are computed by the implementation.
		/// </summary>
		bool IsCurrentlyPlaying { get; }
		bool HasPlayingTime { get; }
		#endregion
	}
	
	#endregion
}
