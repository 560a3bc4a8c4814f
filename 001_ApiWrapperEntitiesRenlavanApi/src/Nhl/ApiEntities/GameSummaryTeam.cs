/*
 * Holds one team's block of a game summary response, adding its scoring list, team and goaltending
 * statistics, shootout figures and per-player entries to the inherited TeamCommon fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class GameSummaryTeam : TeamCommon
    {
        [JsonProperty("scoring")]
        public List<Scoring> Scoring { get; set; }

        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        [JsonProperty("shootout")]
        public GameplayStatistics Shootout { get; set; }

        [JsonProperty("goaltending")]
        public Goaltending Goaltending { get; set; }

        [JsonProperty("players")]
        public List<PlayerStatisticsGameSummary> Players { get; set; }
    }
}
