/*
 * Enumerates the page kinds in the Old import namespace as forty members numbered 0 to 39 in
 * declaration order, with no gaps. None is 0, and members 1 to 25 run from CurrentGame to Report.
 * Members 26 to 39 are MlbApi-prefixed counterparts of members 1 to 14 in the same order, so each
 * sits 25 above its plain match: LineupSlotEx is 12 and MlbApiLineupSlotEx is 37. Inserting a
 * member anywhere shifts every later number.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
    public enum PageIdentifier : int
    {
        [Description("None")]
        None = 0,

        [Description("Current Game")]
        CurrentGame,

        [Description("Current Batter")]
        CurrentBatter,

        /// <summary>
        /// Value 3 is described as Current Pitcher, while CurrentPitcher below, value 4, is
        /// described as Team Current Pitcher, so member names and texts do not line up here.
        /// </summary>
        [Description("Current Pitcher")]
        CurrentPitcherNonTeam,

        [Description("Team Current Pitcher")]
        CurrentPitcher,

        [Description("Team Starting Pitcher")]
        StartingPitcher,

        [Description("Team Pitchers")]
        Pitchers,

        [Description("Uniform Number")]
        UniformNumber,

        [Description("Team")]
        Team,

        [Description("Due Up Slot")]
        DueUpSlot,

        [Description("Due Ups")]
        DueUps,

        [Description("Lineup Slot")]
        LineupSlot,

        [Description("Lineup Slot (Extended)")]
        LineupSlotEx,

        [Description("Lineups")]
        BattingLineups,

        [Description("Lineups (Extended)")]
        BattingLineupsEx,

        [Description("Batter vs Pitcher")]
        BatterVsPitcher,

        [Description("Player Comparison")]
        PlayerComparison,

        /// <summary>
        /// GameNumber, value 17, is described as Game Slot; the League and Conference pairs that
        /// follow use the same number and slot pattern.
        /// </summary>
        [Description("Game Slot")]
        GameNumber,

        [Description("Games")]
        Games,

        [Description("League Game Slot")]
        LeagueGameNumber,

        [Description("League Games")]
        LeagueGames,

        [Description("Conference Game Slot")]
        ConferenceGameNumber,

        [Description("Conference Games")]
        ConferenceGames,

        [Description("Conference Standings")]
        ConferenceStandings,

        [Description("Division Standings")]
        DivisionStandings,

        [Description("Report")]
        Report,

        /// <summary>
        /// First MlbApi member, value 26, mirroring CurrentGame at 1.
        /// </summary>
        [Description("Current Game (MLB API)")]
        MlbApiCurrentGame,

        [Description("Current Batter (MLB API)")]
        MlbApiCurrentBatter,

        [Description("Current Pitcher (MLB API)")]
        MlbApiCurrentPitcherNonTeam,

        [Description("Team Current Pitcher (MLB API)")]
        MlbApiCurrentPitcher,

        [Description("Team Starting Pitcher (MLB API)")]
        MlbApiStartingPitcher,

        [Description("Team Pitchers (MLB API)")]
        MlbApiPitchers,

        [Description("Uniform Number (MLB API)")]
        MlbApiUniformNumber,

        [Description("Team (MLB API)")]
        MlbApiTeam,

        [Description("Due Up Slot (MLB API)")]
        MlbApiDueUpSlot,

        [Description("Due Ups (MLB API)")]
        MlbApiDueUps,

        [Description("Lineup Slot (MLB API)")]
        MlbApiLineupSlot,

        [Description("Lineup Slot Ex (MLB API)")]
        MlbApiLineupSlotEx,

        [Description("Lineups (MLB API)")]
        MlbApiBattingLineups,

        [Description("Lineups Ex (MLB API)")]
        MlbApiBattingLineupsEx,
    }
}
