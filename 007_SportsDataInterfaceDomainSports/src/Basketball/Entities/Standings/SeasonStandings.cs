/*
 * Root of a season's standings: league and season metadata, then conferences, divisions and teams.
 * The flags mark which ranking levels are present and are all false by default.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Standings
{
    public class SeasonStandings
    {
        public LeagueMetadata League { get; set; }
        public SeasonMetadata SeasonMetadata { get; set; }

        public bool HasLeagueRanking { get; set; } = false;

        public bool HasConferenceRanking { get; set; } = false;

        public bool HasDivisionRanking { get; set; } = false;

        public IEnumerable<ConferenceStandings> Conferences { get; set; }
    }
}
