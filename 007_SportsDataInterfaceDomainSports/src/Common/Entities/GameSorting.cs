/*
 * Root of the game sort data: a get-only list of groups that XmlSerializer fills in place when
 * reading.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Entities
{
    public class GameSorting
    {
        #region Properties

        public List<GameSortGroup> Groups { get; } = new List<GameSortGroup>();

        #endregion
        #region Constructors

        public GameSorting()
        {

        }

        #endregion
    }
}
