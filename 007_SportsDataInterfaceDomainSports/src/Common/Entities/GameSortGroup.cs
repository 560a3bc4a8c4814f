/*
 * A named group of game entries in the XML sort data. ShouldSerializeEntries follows the
 * XmlSerializer ShouldSerialize pattern, so an empty Entries list is left out of the output.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Entities
{
    public class GameSortGroup
    {
        #region Serialization Methods

        public bool ShouldSerializeEntries() => Entries.Count > 0;

        #endregion
        #region Properties

        [XmlAttribute("group-id"), System.ComponentModel.DefaultValue("")]
        public string GroupId { get; set; } = string.Empty;
        public List<GameSortEntry> Entries { get; } = new List<GameSortEntry>();

        #endregion
        #region Constructors

        public GameSortGroup()
        {

        }

        #endregion
    }
}
