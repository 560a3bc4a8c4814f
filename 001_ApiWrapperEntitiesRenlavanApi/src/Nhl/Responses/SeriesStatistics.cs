/*
 * Deserialization target for series statistics, shaped like SeriesFaceoffs except that players are
 * read as PlayerStatistics.
 */
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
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
        public TeamCommon Team { get; set; }

        /// <summary>
        /// Own and opponent records share the Record type and differ only by the JSON key bound to
        /// each.
        /// </summary>
        [JsonProperty("own_record")]
        public Record OwnRecord { get; set; }

        [JsonProperty("opponents")]
        public Record Opponents { get; set; }

        /// <summary>
        /// Stays null if the response has no players key.
        /// </summary>
        [JsonProperty("players")]
        public List<PlayerStatistics> Players { get; set; }
    }
}
