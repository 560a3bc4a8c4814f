/*
 * Player groups a baseball selection can cover, from all players to the bench.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.UserElements {
	[System.ComponentModel.TypeConverter(typeof(SportsDataInterface.Domain.Converters.EnumDescriptionTypeConverter))]
	public enum BaseballPlayerSelection {
		/// <summary>
		/// All is value 0, so an unset selection means all players.
		/// </summary>
		[System.ComponentModel.Description("All Players")]
		All,
		[System.ComponentModel.Description("Starting Lineups")]
		StartingLineups,
		[System.ComponentModel.Description("Current Lineups")]
		CurrentLineups,
	/// <summary>
	/// Differs from CurrentLineups by including changes, as its Description states.
	/// </summary>
	[System.ComponentModel.Description("Current Lineups (including changes)")]
	CurrentLineupsEx,
		[System.ComponentModel.Description("Bench Players")]
		Bench,
	}
}
