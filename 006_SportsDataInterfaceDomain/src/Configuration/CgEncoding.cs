/*
 * Text encodings a CG connection can be set to. The type converter presents each member by its
 * Description text, so renaming a member leaves its label unchanged, while editing a Description
 * changes it.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Configuration
{
    [TypeConverter(typeof(Converters.EnumDescriptionTypeConverter))]
    public enum CgEncoding
    {
        [Description("ISO-8859-1")]
        Iso88591,

        [Description("Windows: Central Europe")]
        Windows1250,

        [Description("Windows: Western Europe")]
        Windows1252,

        [Description("Unicode")]
        Unicode,

        [Description("UTF8")]
        Utf8,

        [Description("UTF7")]
        Utf7,

        [Description("UTF32")]
        Utf32,

        [Description("ASCII")]
        Ascii,
    }
}
