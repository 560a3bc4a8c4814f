/*
 * A numeric ranking paired with a tie-breaker string.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Standings.Statistics
{
    public class Rank
    {
        public int Ranking { get; set; }

        public string TieBreaker { get; set; }
    }
}
