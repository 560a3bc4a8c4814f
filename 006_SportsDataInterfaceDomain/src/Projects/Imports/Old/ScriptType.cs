using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
    /// <summary>
    /// CustomField 0 and Helper 1, described simply as Custom Field and Helper.
    /// </summary>
    public enum ScriptType : int
    {
        [Description("Custom Field")]
        CustomField = 0,

        [Description("Helper")]
        Helper = 1,
    }
}
