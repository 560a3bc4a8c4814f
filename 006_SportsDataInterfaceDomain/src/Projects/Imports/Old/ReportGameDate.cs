using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
    /// <summary>
    /// Three game date scopes for reports: All 0, SelectedGameDate 1, LastXDays 2.
    /// </summary>
    public enum ReportGameDate : int
    {
        [Description("All")]
        All = 0,

        [Description("Selected Game Date")]
        SelectedGameDate,

        [Description("Last X Days")]
        LastXDays
    }
}
