/*
 * Extends the game Team with standings data: rank and games behind at league, division and
 * conference level, plus wins and losses over the last ten games. All of these default to 0.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings.Statistics;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities.Standings
{
    public class TeamStandings : Team, ITeamStandings
    {
        public string LastTenRecord
        {
            get
            {
                // Built as wins, a hyphen, then losses; for example, 7 wins and 3 losses give
                // "7-3".
                return $"{LastTenWins}-{LastTenLosses}";
            }
        }

        public int LeagueRank { get; set; } = 0;

        public int DivisionRank { get; set; } = 0;

        public int ConferenceRank { get; set; } = 0;

        public double LeagueGamesBehind { get; set; } = 0;

        public double DivisionGamesBehind { get; set; } = 0;

        public double ConferenceGamesBehind { get; set; } = 0;

        public int LastTenWins { get; set; } = 0;

        public int LastTenLosses { get; set; } = 0;
    }
}
