/*
 * The same four argument kinds and numbers as the Projects.Enums version, String 0 to Boolean 3,
 * without a TypeConverter.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.New
{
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
