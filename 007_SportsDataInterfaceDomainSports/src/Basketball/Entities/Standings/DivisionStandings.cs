/*
 * Holds a division's team standings and orders divisions by their metadata Order, with missing
 * metadata treated as 0.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata;
using System;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Standings
{
    public class DivisionStandings : IComparable<DivisionStandings>
    {
        public DivisionMetadata DivisionMetadata { get; set; }

        public IEnumerable<TeamStandings> Teams { get; set; }

        public int CompareTo(DivisionStandings other)
        {
            // The other division must not be null, because only its metadata is null-checked.
            return (DivisionMetadata?.Order ?? 0).CompareTo(other.DivisionMetadata?.Order ?? 0);
        }
    }
}
