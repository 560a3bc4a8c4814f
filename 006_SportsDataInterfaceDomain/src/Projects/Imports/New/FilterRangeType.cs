/*
 * Four value kinds for range filters: Text 0, Integer 1, Date 2, Clock 3.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.New
{
    public enum FilterRangeType : int
    {
        [Description("Text")]
        Text = 0,

        [Description("Integer")]
        Integer,

        [Description("Date")]
        Date,

        [Description("Clock")]
        Clock,
    }
}
