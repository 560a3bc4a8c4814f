/*
 * Five field kinds numbered from Tag 0 to CustomField 4, carrying only Description text and no
 * TypeConverter attribute.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.New
{
    public enum FieldType : int
    {
        [Description("Tag")]
        Tag = 0,

        [Description("Text")]
        Text,

        [Description("Expression")]
        Expression,

        [Description("Script")]
        Script,

        [Description("User Script")]
        CustomField,
    }
}
