/*
 * The same two members and values as New.PlayerComparisonType: LineupSlotVsPlayer 0 and
 * PlayerVsPlayer 1.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
    public enum PlayerComparisonType : int
    {
        [Description("Lineup Slot vs Player")]
        LineupSlotVsPlayer = 0,

        [Description("Player vs Player")]
        PlayerVsPlayer
    }
}
