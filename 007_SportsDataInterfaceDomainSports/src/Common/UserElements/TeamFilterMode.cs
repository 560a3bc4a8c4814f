/*
 * Defines four modes for a team filter, each tagged with a Description string that holds a
 * readable label.
 */
using System.ComponentModel;

using SportsDataInterface.Domain.Converters;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum TeamFilterMode
    {
        [Description("Selectable")]
        Selectable,

        [Description("Comparison")]
        Comparison,

        /// <summary>
        /// The label adds the space that the identifier AwayTeam cannot hold; HomeTeam does the
        /// same.
        /// </summary>
        [Description("Away Team")]
        AwayTeam,

        [Description("Home Team")]
        HomeTeam,
    }
}
