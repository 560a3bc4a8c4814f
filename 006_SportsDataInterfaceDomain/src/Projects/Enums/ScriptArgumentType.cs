/*
 * Names four script argument kinds, String 0 through Boolean 3, and routes TypeDescriptor
 * conversions through EnumDescriptionTypeConverter.
 */
using SportsDataInterface.Domain.Converters;
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Enums
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum ScriptArgumentType : int
    {
        [Description("String")]
        String = 0,

        [Description("Number")]
        Number,

        [Description("Number (NaN)")]
        NumberNaN,

        [Description("Boolean")]
        Boolean,
    }
}
