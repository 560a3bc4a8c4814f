/*
 * Models a baseball roster as a named set of teams, each holding players who add batting and
 * throwing hand as XML attributes. Callers get the concrete typed lists, while the explicit
 * interface members hand the same list instances out as IRosterTeam and IRosterPlayer sequences,
 * so interface consumers see live contents.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class BaseballRoster : IRoster
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Get-only and created on construction, so Teams is never null; callers fill it with Add
        /// rather than replacing it.
        /// </summary>
        public List<BaseballRosterTeam> Teams { get; } = new List<BaseballRosterTeam>();

        /// <summary>
        /// Returns the same list through the IRoster interface, so changes to Teams show up here
        /// too.
        /// </summary>
        IEnumerable<IRosterTeam> IRoster.Teams => Teams;
    }

    public class BaseballRosterPlayer : RosterPlayer, IRosterPlayer
    {
        #region Public Properties
        [XmlAttribute("bats-hand")]
        public string BatsHand { get; set; } = string.Empty;
        [XmlAttribute("throws-hand")]
        public string ThrowsHand { get; set; } = string.Empty;
        #endregion
    }

    public class BaseballRosterTeam : RosterTeam, IRosterTeam
    {
        #region Public Properties

        public List<BaseballRosterPlayer> Players { get; } = new List<BaseballRosterPlayer>();

        IEnumerable<IRosterPlayer> IRosterTeam.Players => Players;

        #endregion
    }
}
