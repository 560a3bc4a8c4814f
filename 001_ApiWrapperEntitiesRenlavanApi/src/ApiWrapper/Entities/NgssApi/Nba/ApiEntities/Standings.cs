/*
 * One team's standing in a season: overall, conference, division, home, road and last-10 win/loss
 * counts, plus ranks and games-behind figures. Each JSON key carries an "s" prefix that the
 * property name drops, so sGames lands in GamesPlayed and sWins lands in Wins.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.NgssApi.Nba.ApiEntities
{
    public class Standings
    {
        [JsonProperty("teamId")]
        public long TeamId { get; set; }

        [JsonProperty("leagueCode")]
        public string LeagueCode { get; set; }

        [JsonProperty("seasonId")]
        public string SeasonId { get; set; }

        [JsonProperty("division")]
        public string Division { get; set; }

        [JsonProperty("conference")]
        public string Conference { get; set; }

        /// <summary>
        /// Nothing here is derived or checked. GamesPlayed is read from sGames as sent and is not
        /// computed from Wins plus Losses, so a feed with sGames 15, sWins 10 and sLosses 4 keeps
        /// all three values unchanged.
        /// </summary>
        [JsonProperty("sGames")]
        public int GamesPlayed { get; set; }

        [JsonProperty("sWins")]
        public int Wins { get; set; }

        [JsonProperty("sLosses")]
        public int Losses { get; set; }

        /// <summary>
        /// These are doubles, so fractional values such as 2.5 are kept. The counts and ranks are
        /// plain ints and become 0 when their keys are absent, which cannot be told apart from a
        /// real 0.
        /// </summary>
        [JsonProperty("sGamesBehind")]
        public double GamesBehind { get; set; }

        [JsonProperty("sConferenceWins")]
        public int ConferenceWins { get; set; }

        [JsonProperty("sConferenceLosses")]
        public int ConferenceLosses { get; set; }

        [JsonProperty("sConferenceRank")]
        public int ConferenceRank { get; set; }

        [JsonProperty("sConferenceGamesBehind")]
        public double ConferenceGamesBehind { get; set; }

        [JsonProperty("sDivisionWins")]
        public int DivisionWins { get; set; }

        [JsonProperty("sDivisionLosses")]
        public int DivisionLosses { get; set; }

        [JsonProperty("sHomeWins")]
        public int HomeWins { get; set; }

        [JsonProperty("sHomeLosses")]
        public int HomeLosses { get; set; }

        [JsonProperty("sRoadWins")]
        public int RoadWins { get; set; }

        [JsonProperty("sRoadLosses")]
        public int RoadLosses { get; set; }

        [JsonProperty("sLast10Wins")]
        public int Last10Wins { get; set; }

        [JsonProperty("sLast10Losses")]
        public int Last10Losses { get; set; }

        [JsonProperty("sStreak")]
        public int Streak { get; set; }

        [JsonProperty("sLeagueRank")]
        public int LeagueRank { get; set; }

        [JsonProperty("sDivisionRank")]
        public int DivisionRank { get; set; }
    }
}
