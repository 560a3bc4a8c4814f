/*
 * Player stat grid mode: show no players, or allow players to be selected.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	[System.ComponentModel.TypeConverter(typeof(SportsDataInterface.Domain.Converters.EnumDescriptionTypeConverter))]
	public enum PlayerStatGridMode
	{
		/// <summary>
		/// NoPlayers is value 0 and is the default.
		/// </summary>
		[System.ComponentModel.Description("No Players")]
		NoPlayers,
		[System.ComponentModel.Description("Selectable")]
		Selectable,
	}
}
