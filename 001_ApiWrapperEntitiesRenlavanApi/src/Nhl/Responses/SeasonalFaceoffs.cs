/*
 * Deserialization target of a team's seasonal faceoff response, with the team's id, name and
 * market mapped as direct properties rather than through a team base type.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Faceoffs of one team for one season, as SeriesFaceoffs gives them for a series.
    /// </summary>
    public class SeasonalFaceoffs
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("market")]
        public string Market { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        /// <summary>
        /// OwnRecord holds the team's own figures and Opponents holds the same figures for its
        /// opponents, both in the Record shape.
        /// </summary>
        [JsonProperty("own_record")]
        public Record OwnRecord { get; set; }

        [JsonProperty("opponents")]
        public Record Opponents { get; set; }

        [JsonProperty("players")]
        public List<PlayerExtended> Players { get; set; }
    }
}
