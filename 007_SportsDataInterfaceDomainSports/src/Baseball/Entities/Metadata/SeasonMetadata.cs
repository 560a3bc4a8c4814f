/*
 * Identifies a season by its year and a season-type string.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata
{
    public class SeasonMetadata : BaseEntity
    {
        public int Year { get; set; }
        public string SeasonType { get; set; }
    }
}
