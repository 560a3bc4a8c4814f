/*
 * Games-behind values for each level, each nullable, to match FormatStandingsGameBehind's double?
 * input.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Standings.Statistics
{
    public class GamesBehind
    {
        public double? League { get; set; }

        public double? Conference { get; set; }

        public double? Division { get; set; }

    }
}
