/*
 * Holds a conference's division standings and orders conferences by their metadata Order, with
 * missing metadata treated as 0.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata;
using System;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Standings
{
    public class ConferenceStandings : IComparable<ConferenceStandings>
    {
        public ConferenceMetadata ConferenceMetadata { get; set; }

        public IEnumerable<DivisionStandings> Divisions { get; set; }

        public int CompareTo(ConferenceStandings other)
        {
            // The other conference itself must not be null. Example: Order 2 compared with missing
            // metadata compares 2 with 0 and returns a positive value.
            return (ConferenceMetadata?.Order ?? 0).CompareTo(other.ConferenceMetadata?.Order ?? 0);
        }
    }
}
