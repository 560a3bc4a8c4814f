/*
 * The same four members and values as Projects.Enums.ReportSeasonType, Default 0 to UserSpecified
 * 3, but without the TypeConverter attribute.
 */
using SportsDataInterface.Domain.Converters;
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
    public enum ReportSeasonType : int
    {
        [Description("Default")]
        Default,

        [Description("This Season")]
        ThisSeason,

        [Description("Last Season")]
        LastSeason,

        [Description("User Specified")]
        UserSpecified,
    }
}
