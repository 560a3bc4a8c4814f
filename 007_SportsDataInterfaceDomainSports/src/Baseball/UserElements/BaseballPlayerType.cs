/*
 * Narrows a baseball player list to everyone, batters only, or pitchers only.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.UserElements {
	[System.ComponentModel.TypeConverter(typeof(SportsDataInterface.Domain.Converters.EnumDescriptionTypeConverter))]
	public enum BaseballPlayerType {
		/// <summary>
		/// All is value 0 and is the default.
		/// </summary>
		[System.ComponentModel.Description("All Players")]
		All,
		[System.ComponentModel.Description("Batters")]
		Batters,
		[System.ComponentModel.Description("Pitchers")]
		Pitchers,
	}
}
