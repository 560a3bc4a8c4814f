/*
 * Kinds of field content. CustomField is displayed as User Script through its Description, so its
 * label and member name differ.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Enums
{
    [TypeConverter(typeof(Converters.EnumDescriptionTypeConverter))]
    public enum FieldType
    {
        [Description("Tag")]
        Tag,

        [Description("Text")]
        Text,

        [Description("Expression")]
        Expression,

        [Description("Script")]
        Script,

        [Description("User Script")]
        CustomField
    }
}
