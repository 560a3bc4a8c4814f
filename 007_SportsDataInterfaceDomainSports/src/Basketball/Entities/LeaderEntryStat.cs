/*
 * Attaches one integer stat, with its category and tag, to a LeaderEntry and orders such stats
 * highest first, breaking ties by the entry's player Id.
 */
using System;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class LeaderEntryStat : IComparable<LeaderEntryStat>
    {
        public LeaderEntryStat(LeaderEntry entry, string category, string tag, int stat)
        {
            Entry = entry;
            Category = category;
            Tag = tag;
            Stat = stat;
        }

        public LeaderEntry Entry { get; }

        public string Category { get; }

        public string Tag { get; }

        public int Stat { get; }

        public int CompareTo(LeaderEntryStat other)
        {
            if (Stat == other.Stat)
            {
                // Equal stats fall back to ascending string order of Player.Id, so 25 for Id "a"
                // sorts before 25 for Id "b".
                return Entry.Player.Id.CompareTo(other.Entry.Player.Id);
            }
            return other.Stat.CompareTo(Stat);
        }
    }
}
