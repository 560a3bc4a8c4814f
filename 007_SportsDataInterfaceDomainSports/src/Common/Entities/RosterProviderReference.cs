/*
 * Links a roster entity to one data provider by holding the provider's name and the id that
 * provider uses, both as XML attributes.
 */
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Entities
{
    public class RosterProviderReference
    {
        #region Properties

        [XmlAttribute(AttributeName = "provider-name")]
        public string ProviderName { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; } = string.Empty;

        #endregion
        #region Constructors

        public RosterProviderReference()
        {

        }

        #endregion
    }
}
