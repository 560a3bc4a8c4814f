/*
 * Script kinds CustomField 0 and Helper 1, with the same Description texts as
 * Projects.Enums.ScriptType.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.New
{
    public enum ScriptType : int
    {
        [Description("User Script")]
        CustomField = 0,

        [Description("Helper Function")]
        Helper = 1,
    }
}
