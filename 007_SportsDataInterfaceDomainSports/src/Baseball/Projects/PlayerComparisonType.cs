/*
 * Choices for a player comparison: a lineup slot against a player, or one player against another.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Projects {
    #region Enums & Constants

    /// <summary>
    /// Each member's Description attribute supplies the text shown for it.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(SportsDataInterface.Domain.Converters.EnumDescriptionTypeConverter))]
    public enum PlayerComparisonType {
        [System.ComponentModel.Description("Lineup Slot vs Player")]
        LineupSlotVsPlayer,
        [System.ComponentModel.Description("Player vs Player")]
        PlayerVsPlayer,
    }
    #endregion
}
