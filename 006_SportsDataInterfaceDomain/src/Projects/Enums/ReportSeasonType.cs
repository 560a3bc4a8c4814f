/*
 * Lists four season choices for reports, numbered 0 to 3 in declaration order; the TypeConverter
 * attribute routes TypeDescriptor conversions through EnumDescriptionTypeConverter.
 */
using SportsDataInterface.Domain.Converters;
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Enums
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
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
