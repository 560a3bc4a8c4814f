/*
 * Two comparison modes, LineupSlotVsPlayer 0 and PlayerVsPlayer 1, each with Description text.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.New
{
    public enum PlayerComparisonType : int
    {
        [Description("Lineup Slot vs Player")]
        LineupSlotVsPlayer = 0,

        [Description("Player vs Player")]
        PlayerVsPlayer
    }
}
