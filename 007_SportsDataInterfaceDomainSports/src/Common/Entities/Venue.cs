/*
 * Two plain holders: Venue names a place with its city and state, and TeamNotUsed adds a name and
 * win and loss counts to BaseEntity.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities
{
    public class Venue
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
    }

    public class TeamNotUsed : BaseEntity
    {
        public string Name { get; set; }
        public int Wins { get; set; }
        public int Losses { get; set; }
    }
}
