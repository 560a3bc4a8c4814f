/*
 * Deserialization target for series faceoff data: series identity and status, season, team, two
 * records and a player list.
 */
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    public class SeriesFaceoffs
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        /// <summary>
        /// Team uses TeamCommon, the same type Teams and SeriesStatistics use for their team
        /// entries.
        /// </summary>
        [JsonProperty("team")]
        public TeamCommon Team { get; set; }

        [JsonProperty("own_record")]
        public Record OwnRecord { get; set; }

        [JsonProperty("opponents")]
        public Record Opponents { get; set; }

        /// <summary>
        /// Players are PlayerExtended entries, unlike SeriesStatistics, whose players are
        /// PlayerStatistics.
        /// </summary>
        [JsonProperty("players")]
        public List<PlayerExtended> Players { get; set; }
    }
}
