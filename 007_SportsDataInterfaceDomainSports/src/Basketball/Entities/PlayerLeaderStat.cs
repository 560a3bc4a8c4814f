/*
 * Pairs a player with one integer stat value and category for leader lists, sorting highest stat
 * first. Neither constructor sets Team.
 */
using System;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class PlayerLeaderStat: IComparable<PlayerLeaderStat>
    {
        public PlayerLeaderStat()
        {
        }

        public PlayerLeaderStat(ITeamMetadata teamMetadata, Player player, int statValue, string category)
        {
            TeamMetadata = teamMetadata;
            Player = player;
            Stat = statValue;
            Category = category;
        }

        public ITeamMetadata TeamMetadata { get; set; }

        public string Category { get; set; }

        public Team Team { get; set; }

        public Player Player { get; set; }

        public int Stat { get; set; }

        public int CompareTo(PlayerLeaderStat other)
        {
            if (Stat == other.Stat)
            {
                return Player.Id.CompareTo(other.Player.Id);
            }

            // Reversing the operands gives descending Stat, so with the Player.Id tiebreak above
            // the order is 30, then 25 for Id "a", then 25 for Id "b".
            return other.Stat.CompareTo(Stat);
        }
    }
}
