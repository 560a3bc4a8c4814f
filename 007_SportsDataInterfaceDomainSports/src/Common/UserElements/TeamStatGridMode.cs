/*
 * Defines three modes for a team stat grid, each tagged with a Description label; unlike the
 * filter modes, it has no home or away choice.
 */
using System.ComponentModel;

using SportsDataInterface.Domain.Converters;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum TeamStatGridMode
    {
        /// <summary>
        /// The label "Not Selectable" spells NotSelectable with a space.
        /// </summary>
        [Description("Not Selectable")]
        NotSelectable,

        [Description("Selectable")]
        Selectable,

        [Description("Comparison")]
        Comparison,
    }
}
