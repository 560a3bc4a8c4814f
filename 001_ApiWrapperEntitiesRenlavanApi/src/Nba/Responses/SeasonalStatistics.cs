using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Season statistics of one team: its own and its opponents' totals and averages, and each
    /// player's.
    /// </summary>
    public class SeasonalStatistics : Team
    {
        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("own_record")]
        public AggregateStatistics OwnRecord { get; set; }

        [JsonProperty("opponents")]
        public AggregateStatistics Opponents { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }
    }
}
