/*
 * Basketball roster model: a named roster holds teams, and each team holds players. The explicit
 * interface members expose the concrete lists as the common roster interfaces, so shared code can
 * read them without the basketball types.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class BasketballRoster : IRoster
    {
        public string Name { get; set; } = string.Empty;
        public List<BasketballRosterTeam> Teams { get; } = new List<BasketballRosterTeam>();

        /// <summary>
        /// The concrete list is returned as the interface sequence. Callers using only IRoster can
        /// enumerate the teams but cannot add to them.
        /// </summary>
        IEnumerable<IRosterTeam> IRoster.Teams => Teams;
    }

    public class BasketballRosterTeam: RosterTeam, IRosterTeam
    {
        public List<BasketballRosterPlayer> Players { get; } = new List<BasketballRosterPlayer>();

        IEnumerable<IRosterPlayer> IRosterTeam.Players => Players;
    }

    public class BasketballRosterPlayer: RosterPlayer, IRosterPlayer
    {
    }
}
