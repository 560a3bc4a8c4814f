/*
 * League name and alias, referenced by SeasonStandings as its League.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata
{
    public class LeagueMetadata : BaseEntity
    {
        public string Name { get; set; }

        public string Alias { get; set; }
    }
}
