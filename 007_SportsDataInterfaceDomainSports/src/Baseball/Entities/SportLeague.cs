/*
 * Describes a league by name, alias, and source system and ID.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class SportLeague
    {
        public string Name { get; set; }

        public string Alias { get; set; }

        public string Source { get; set; }

        public string SourceId { get; set; }

        public SportLeague() { }
    }
}
