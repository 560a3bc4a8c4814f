/*
 * Maps the statistics of one team in one playoff series. The series' own id, title and status sit
 * at the top level, and the team comes as a separate Team property, unlike SeasonalStatistics,
 * which inherits Team; beside it are the team's and its opponents' AggregateStatistics and the
 * players list.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Statistics of one team in one playoff series, as SeasonalStatistics gives them for a season.
    /// </summary>
    public class SeriesStatistics
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("team")]
        public Team Team { get; set; }

        /// <summary>
        /// OwnRecord and Opponents share the AggregateStatistics type, so both have the same shape.
        /// </summary>
        [JsonProperty("own_record")]
        public AggregateStatistics OwnRecord { get; set; }

        [JsonProperty("opponents")]
        public AggregateStatistics Opponents { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }
    }
}
