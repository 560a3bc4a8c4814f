/*
 * Date filter for report games: all games, the selected game date, or the last X days, where the
 * enum does not hold X.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Enums
{
    [TypeConverter(typeof(Converters.EnumDescriptionTypeConverter))]
    public enum ReportGameDate
    {
        [Description("All")]
        All, 

        [Description("Selected Game Date")]
        SelectedGameDate,

        [Description("Last X Days")]
        LastXDays
    }
}
