/*
 * Groups hitting leader lists by category, reading each key such as batting_average or home_runs
 * into the same PlayersAndTeams shape, so every category is consumed the same way.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class LeagueLeaderHitting
    {
        [JsonProperty("batting_average")]
        public PlayersAndTeams BattingAverage { get; set; }
        [JsonProperty("doubles")]
        public PlayersAndTeams Doubles { get; set; }
        [JsonProperty("hits")]
        public PlayersAndTeams Hits { get; set; }
        [JsonProperty("home_runs")]
        public PlayersAndTeams HomeRuns { get; set; }
        [JsonProperty("runs_batted_in")]
        public PlayersAndTeams RunsBattedIn { get; set; }
        [JsonProperty("runs_scored")]
        public PlayersAndTeams RunsScored { get; set; }
        /// <summary>
        /// seasontd is the one key here read into a different type, Seasontd, rather than
        /// PlayersAndTeams.
        /// </summary>
        [JsonProperty("seasontd")]
        public Seasontd Seasontd { get; set; }
        [JsonProperty("stolen_bases")]
        public PlayersAndTeams StolenBases { get; set; }
        [JsonProperty("triples")]
        public PlayersAndTeams Triples { get; set; }
    }
}
