/*
 * Holds a player's descriptive data behind IPlayerMetadata. The copy constructor takes field
 * values from any implementation and builds a separate TeamMetadata from the source's team.
 */
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata
{
    public class PlayerMetadata : BaseEntity, IPlayerMetadata
    {
        public PlayerMetadata() { }

        public PlayerMetadata(IPlayerMetadata clone)
        {
            FirstName = clone.FirstName;
            LastName = clone.LastName;
            Height = clone.Height;
            Weight = clone.Weight;
            BirthDate = clone.BirthDate;
            JerseyNumber = clone.JerseyNumber;
            // The team is copied into a new object rather than shared. The source's TeamMetadata
            // must not be null, because the TeamMetadata copy constructor reads its members.
            TeamMetadata = new TeamMetadata(clone.TeamMetadata);
        }

        /// <summary>
        /// A null part is treated as empty, so a missing first name leaves a leading space.
        /// </summary>
        public string FullName => FirstName + " " + LastName;

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public double Height { get; set; }

        public double Weight { get; set; }

        public string BirthDate { get; set; }

        public string JerseyNumber { get; set; }

        public ITeamMetadata TeamMetadata { get; set; }
    }
}
