/*
 * Layout choices for live insert buttons. The explicit int values step by ten, so stored numbers
 * stay the same if new members are inserted between them.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Configuration
{
    [TypeConverter(typeof(Converters.EnumDescriptionTypeConverter))]
    public enum LiveInsertButtonsStyle : int
    {
        [Description("Compact")]
        Compact = 0,

        [Description("Small Buttons")]
        SmallButtons = 10,

        [Description("Large Buttons")]
        LargeButtons = 20,
    }
}
