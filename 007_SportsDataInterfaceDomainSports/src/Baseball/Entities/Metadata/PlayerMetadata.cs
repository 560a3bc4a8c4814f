/*
 * Describes a player by name parts, height, weight, a string birth date, jersey number and team
 * metadata, with a full name derived from the name parts. The copy constructor fills all of these
 * from any IPlayerMetadata.
 */
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata
{
    public class PlayerMetadata : BaseEntity, IPlayerMetadata
    {
        public PlayerMetadata()
        {

        }

        /// <summary>
        /// Copies the scalar values and builds a new TeamMetadata from the source's team metadata,
        /// so clone.TeamMetadata must not be null or the copy throws.
        /// </summary>
        public PlayerMetadata(IPlayerMetadata clone)
        {
            FirstName = clone.FirstName;
            LastName = clone.LastName;
            Height = clone.Height;
            Weight = clone.Weight;
            BirthDate = clone.BirthDate;
            JerseyNumber = clone.JerseyNumber;
            TeamMetadata = new TeamMetadata(clone.TeamMetadata);
        }

        /// <summary>
        /// Always joins with one space, so a player with only a first name gets a trailing space.
        /// </summary>
        public string FullName
        {
            get
            {
                return FirstName + " " + LastName;
            }
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public double Height { get; set; }
        public double Weight { get; set; }
        public string BirthDate { get; set; }
        public string JerseyNumber { get; set; }
        public ITeamMetadata TeamMetadata { get; set; }
    }
}
