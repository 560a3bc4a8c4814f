/*
 * Team name, alias and market behind ITeamMetadata. The copy constructor copies only these three
 * strings, and PlayerMetadata uses it to copy a player's team.
 */
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata
{
    public class TeamMetadata : BaseEntity, ITeamMetadata
    {
        public TeamMetadata() { }

        public TeamMetadata(ITeamMetadata clone)
        {
            Name = clone.Name;
            Alias = clone.Alias;
            Market = clone.Market;
        }

        public string Name { get; set; }

        public string Alias { get; set; }

        public string Market { get; set; }
    }
}
