/*
 * Groups a conference's division standings with its metadata and orders conferences by that
 * metadata's Order.
 */
using System;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities.Standings
{
    public class ConferenceStandings : IComparable<ConferenceStandings>
    {
        public ConferenceMetadata ConferenceMetadata { get; set; }

        public IEnumerable<DivisionStandings> Divisions { get; set; }

        /// <summary>
        /// A null ConferenceMetadata counts as Order 0 and sorts with Order-0 conferences; a null
        /// other throws.
        /// </summary>
        public int CompareTo(ConferenceStandings other)
        {
            return (this.ConferenceMetadata?.Order ?? 0).CompareTo(other.ConferenceMetadata?.Order ?? 0);
        }
    }
}
