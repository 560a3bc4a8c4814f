/*
 * Kinds of data a page can be identified by, each presented by its Description through the enum
 * description type converter. Members have no explicit values, so their numbers follow declaration
 * order. Inserting or reordering members shifts the number of every later member, which matters
 * wherever the numeric value is stored.
 */
using System.ComponentModel;
using SportsDataInterface.Domain.Attributes;

namespace SportsDataInterface.Domain.Projects.Enums
{
    [TypeConverter(typeof(Converters.EnumDescriptionTypeConverter))]
    public enum PageIdentifier
    {
        [Description("None")]
        None,

        [Description("Current Game")]
        CurrentGame,

        [Description("Current Batter")]
        CurrentBatter,

        /// <summary>
        /// Names and labels differ here: CurrentPitcherNonTeam is shown as Current Pitcher, while
        /// CurrentPitcher is shown as Team Current Pitcher.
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
        /// GameNumber and Games are flagged with IgnoreEnumValue but still take their positions in
        /// the numbering.
        /// </summary>
        [Description("Game Slot")]
        [IgnoreEnumValue]
        GameNumber,

        [Description("Games")]
        [IgnoreEnumValue]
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
        /// The members from here on repeat the identifiers from CurrentGame through
        /// BattingLineupsEx, each with an MLB API suffix in its Description, and follow the same
        /// naming swap for the two current-pitcher members.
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
