/*
 * Script kinds with explicit values CustomField 0 and Helper 1; CustomField carries the
 * Description User Script rather than its name.
 */
using SportsDataInterface.Domain.Converters;
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Enums
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum ScriptType : int
    {
        [Description("User Script")]
        CustomField = 0,

        [Description("Helper Function")]
        Helper = 1,
    }
}
