/*
 * One game reference in a sort group. DefaultValue("") makes XmlSerializer omit the game-id
 * attribute while it is empty.
 */
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Entities
{
    public class GameSortEntry
    {
        #region Properties

        [XmlAttribute("game-id"), System.ComponentModel.DefaultValue("")]
        public string GameId { get; set; } = string.Empty;

        #endregion
        #region Constructors

        public GameSortEntry()
        {

        }

        #endregion
    }
}
