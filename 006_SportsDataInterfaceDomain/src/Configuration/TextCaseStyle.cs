/*
 * Case transforms for formatted text; each Description is written in the case it names.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Configuration
{
    [TypeConverter(typeof(Converters.EnumDescriptionTypeConverter))]
    public enum TextCaseStyle
    {
        [Description("Normal")]
        Normal,

        [Description("UPPER")]
        Upper,

        [Description("lower")]
        Lower
    }
}
