/*
 * Roster team record that adds hometown, nickname and city code attributes to RosterEntity.
 * IsPreferredTeam is XmlIgnore, so it is runtime state that is never read from or written to XML.
 */
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Entities
{
    public class RosterTeam : RosterEntity
    {
        #region Properties

        [XmlAttribute(AttributeName = "hometown")]
        public string Hometown { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "nickname")]
        public string Nickname { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "city-code")]
        public string CityCode { get; set; } = string.Empty;

        [XmlIgnore]
        public bool IsPreferredTeam { get; set; } = false;

        #endregion
        #region Constructors

        public RosterTeam()
        {

        }

        #endregion
    }
}
