/*
 * Baseball lineup and pitcher views a user can pick, each with a display Description.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.UserElements {
	[System.ComponentModel.TypeConverter(typeof(SportsDataInterface.Domain.Converters.EnumDescriptionTypeConverter))]
	public enum BaseballLineupsSelection {
		[System.ComponentModel.Description("Starting Lineups")]
		StartingLineups,
		[System.ComponentModel.Description("Current Lineups")]
		CurrentLineups,
	/// <summary>
	/// The "Ex" members differ from their plain counterparts by including changes, as their
	/// Descriptions state.
	/// </summary>
	[System.ComponentModel.Description("Current Lineups (including changes)")]
	CurrentLineupsEx,
		/// <summary>
		/// The pitcher options mirror the lineup options: starting, current, and current with
		/// changes.
		/// </summary>
		[System.ComponentModel.Description("Starting Pitchers")]
		StartingPitchers,
		[System.ComponentModel.Description("Current Pitchers")]
		CurrentPitchers,
		[System.ComponentModel.Description("Current Pitchers (including changes)")]
		CurrentPitchersEx,
		/// <summary>
		/// DefensiveLineups is the last member.
		/// </summary>
		[System.ComponentModel.Description("Defensive Lineups")]
		DefensiveLineups,
	}
}
