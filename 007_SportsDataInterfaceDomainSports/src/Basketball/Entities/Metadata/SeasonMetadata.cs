/*
 * Season year and season type string, identifying the season in SeasonStandings.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata
{
    public class SeasonMetadata : BaseEntity
    {
        public int Year { get; set; }

        public string SeasonType { get; set; }
    }
}
