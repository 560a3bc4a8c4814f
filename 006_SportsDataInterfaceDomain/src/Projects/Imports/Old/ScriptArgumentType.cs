using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
    /// <summary>
    /// Old-namespace copy of the script argument kinds, with matching names, numbers 0 to 3 and
    /// Description texts.
    /// </summary>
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
