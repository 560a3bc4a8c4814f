/*
 * Orders for listing basketball lineup players, each with a display Description.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.UserElements {
	#region Enum & Constants

	[System.ComponentModel.TypeConverter(typeof(SportsDataInterface.Domain.Converters.EnumDescriptionTypeConverter))]
	public enum LineupsSortOrder {
		[System.ComponentModel.Description("Jersey Number")]
		JerseyNumber,
		[System.ComponentModel.Description("Position")]
		Position,
		/// <summary>
		/// FullName and LastName both sort by name but use different parts of it.
		/// </summary>
		[System.ComponentModel.Description("Name (Full)")]
		FullName,
		[System.ComponentModel.Description("Name (Last)")]
		LastName,
	}
	#endregion
}
