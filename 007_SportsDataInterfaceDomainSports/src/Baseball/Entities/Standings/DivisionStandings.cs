/*
 * Groups a division's team standings with its metadata, carries an IsWildcard flag, and orders
 * divisions by the metadata's Order.
 */
using System;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities.Standings
{
    public class DivisionStandings : IComparable<DivisionStandings>
    {
        public DivisionMetadata DivisionMetadata { get; set; }

        public IEnumerable<TeamStandings> Teams { get; set; }

        public bool IsWildcard { get; set; } = false;

        /// <summary>
        /// Missing DivisionMetadata compares as Order 0, so a division with Order 2 sorts after one
        /// without metadata.
        /// </summary>
        public int CompareTo(DivisionStandings other)
        {
            return (this.DivisionMetadata?.Order ?? 0).CompareTo(other.DivisionMetadata?.Order ?? 0);
        }
    }
}
