/*
 * A streak given as a kind string and a length.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Standings.Statistics
{
    public class Streak
    {
        public string Kind { get; set; }

        public int Length { get; set; }
    }
}
