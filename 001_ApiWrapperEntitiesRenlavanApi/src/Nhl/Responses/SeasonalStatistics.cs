/*
 * Deserialization target for seasonal statistics: identifying fields plus the season, two records
 * and a player list, each mapped from the key named in its JsonProperty.
 */
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    public class SeasonalStatistics
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("market")]
        public string Market { get; set; }

        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        /// <summary>
        /// OwnRecord and Opponents share the Record type; only the JSON keys own_record and
        /// opponents decide which one is filled.
        /// </summary>
        [JsonProperty("own_record")]
        public Record OwnRecord { get; set; }

        [JsonProperty("opponents")]
        public Record Opponents { get; set; }

        /// <summary>
        /// Stays null when the response has no players key.
        /// </summary>
        [JsonProperty("players")]
        public List<PlayerStatistics> Players { get; set; }
    }
}
