/*
 * Conference name, alias and sort Order; ConferenceStandings compares conferences by this Order.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata
{
    public class ConferenceMetadata : BaseEntity
    {
        public string Name { get; set; }

        public string Alias { get; set; }

        public int Order { get; set; }
    }
}
