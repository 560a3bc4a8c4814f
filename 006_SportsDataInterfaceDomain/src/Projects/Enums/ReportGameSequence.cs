/*
 * Sequence filter for report games: all games, the first X games, or the last X games.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Enums
{
    [TypeConverter(typeof(Converters.EnumDescriptionTypeConverter))]
    public enum ReportGameSequence
    {
        [Description("All")]
        All,

        [Description("First X Games")]
        FirstXGames,

        [Description("Last X Games")]
        LastXGames
    }
}
