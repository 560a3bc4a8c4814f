/*
 * Basketball lineup view: the starters, or the players currently on court.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.UserElements {
	#region Enum & Constants

	[System.ComponentModel.TypeConverter(typeof(SportsDataInterface.Domain.Converters.EnumDescriptionTypeConverter))]
	public enum LineupsType {
		[System.ComponentModel.Description("Starters")]
		Starters,
		/// <summary>
		/// OnCourt is the live set, as opposed to the starting five.
		/// </summary>
		[System.ComponentModel.Description("On Court")]
		OnCourt,
	}
	#endregion
}
