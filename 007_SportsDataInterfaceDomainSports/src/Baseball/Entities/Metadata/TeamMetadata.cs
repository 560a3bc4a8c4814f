/*
 * Team name, alias and market; the copy constructor copies those three values from any
 * ITeamMetadata.
 */
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata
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

        /// <summary>
        /// Explicit implementation exposes the BaseEntity Id through ITeamMetadata.
        /// </summary>
        string ITeamMetadata.Id => base.Id;

        public string Alias { get; set; }

        public string Market { get; set; }
    }
}
