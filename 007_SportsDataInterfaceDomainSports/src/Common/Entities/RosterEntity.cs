/*
 * Base roster entry with an id and provider references. Through an explicit implementation the
 * interface sees Providers only as IEnumerable. Roster is excluded from XML, so it stays null
 * after deserialization until code assigns it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Entities
{
    public class RosterEntity : Interfaces.IRosterEntity
    {
        #region IRosterEntity

        IEnumerable<RosterProviderReference> Interfaces.IRosterEntity.Providers => Providers;

        #endregion
        #region Properties

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; } = string.Empty;

        [XmlIgnore]
        public Interfaces.IRoster Roster { get; set; } = null;

        public List<RosterProviderReference> Providers { get; } = new List<RosterProviderReference>();

        #endregion
        #region Constructors

        public RosterEntity()
        {

        }

        #endregion
    }
}
