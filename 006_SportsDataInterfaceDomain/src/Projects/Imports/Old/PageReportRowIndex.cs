/*
 * Two row index kinds with implicit values, PageNumber 0 and FieldIndex 1.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
    public enum PageReportRowIndex : int
    {
        [Description("Page Number")]
        PageNumber,

        [Description("Field Index")]
        FieldIndex,
    }
}
