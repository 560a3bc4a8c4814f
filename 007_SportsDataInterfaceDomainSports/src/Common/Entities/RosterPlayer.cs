/*
 * Roster player record mapped to XML attributes, on top of RosterEntity's id and providers.
 */
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Entities
{
    public class RosterPlayer : RosterEntity
    {
        #region Properties

        /// <summary>
        /// The name, jersey and position strings have no initializer, so they stay null when the
        /// attribute is absent, and XmlSerializer writes no attribute for a null string.
        /// </summary>
        [XmlAttribute(AttributeName = "first-name")]
        public string FirstName { get; set; }

        [XmlAttribute(AttributeName = "last-name")]
        public string LastName { get; set; }

        [XmlAttribute(AttributeName = "jersey-number")]
        public string JerseyNumber { get; set; }

        [XmlAttribute(AttributeName = "position")]
        public string Position { get; set; }

        [XmlAttribute(AttributeName = "primary-position")]
        public string PrimaryPosition { get; set; }

        [XmlAttribute(AttributeName = "height")]
        public double Height { get; set; } = 0;

        [XmlAttribute(AttributeName = "weight")]
        public double Weight { get; set; } = 0;

        /// <summary>
        /// Kept as text. A missing attribute leaves the initializer's string rather than null.
        /// </summary>
        [XmlAttribute(AttributeName = "birth-date")]
        public string BirthDate { get; set; } = "0000-00-00";

        [XmlIgnore]
        public Interfaces.IRosterTeam Team { get; set; } = null;

        #endregion
        #region Constructors

        public RosterPlayer()
        {

        }

        #endregion
    }
}
