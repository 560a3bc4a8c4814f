/*
 * Season standings nest as season metadata, then conferences, then divisions, then TeamStandings
 * rows.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities.Standings
{
    public class SeasonStandings
    {
        public SeasonMetadata SeasonMetadata { get; set; }

        public IEnumerable<ConferenceStandings> Conferences { get; set; }
    }

    /// <summary>
    /// Extends the baseball Team with ranks, games-behind values and a streak string; ranks and
    /// games behind start at 0.
    /// </summary>
    public class TeamStandings : Team, ITeamStandings
    {
        public int DivisionRank { get; set; } = 0;
        public int ConferenceRank { get; set; } = 0;
        public int WildcardRank { get; set; } = 0;
        public int PostseasonRank { get; set; } = 0;

        /// <summary>
        /// FormatStandingsGameBehind shows 0 as the leader text and negative values as games ahead.
        /// </summary>
        public double DivisionGamesBehind { get; set; } = 0;
        public double ConferenceGamesBehind { get; set; } = 0;
        public double WildcardGamesBehind { get; set; } = 0;
        public string Streak { get; set; } = string.Empty;
    }
}
