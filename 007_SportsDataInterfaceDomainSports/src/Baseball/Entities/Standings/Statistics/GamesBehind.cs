/*
 * Nullable games-behind values; FormatStandingsGameBehind renders null as the placeholder.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities.Standings.Statistics
{
    public class GamesBehind
    {
        public double? Conference { get; set; }
        public double? Division { get; set; }
    }
}
