/*
 * Six range comparison operators numbered GreaterThan 0 through NotBetween 5; inserting a member
 * mid-list shifts the number of every member after it.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.New
{
    public enum FilterRangeOperator : int
    {
        [Description("Greater Than")]
        GreaterThan = 0,

        [Description("Greater Than Or Equal To")]
        GreaterThanOrEqualTo,

        [Description("Less Than")]
        LessThan,

        [Description("Less Than Or Equal To")]
        LessThanOrEqualTo,

        [Description("Between")]
        Between,

        [Description("Not Between")]
        NotBetween,
    }
}
