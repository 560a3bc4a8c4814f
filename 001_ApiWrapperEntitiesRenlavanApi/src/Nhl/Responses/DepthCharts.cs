/*
 * Deserialization target for a team depth chart response: team identity fields, venue, league,
 * conference and division, the coaches, and the Positions object, each filled from its matching
 * snake_case key.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    public class DepthCharts
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("market")]
        public string Market { get; set; }

        [JsonProperty("alias")]
        public string Alias { get; set; }

        /// <summary>
        /// sr_id is kept as a string separate from id, and neither value is parsed.
        /// </summary>
        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("venue")]
        public Venue Venue { get; set; }

        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("conference")]
        public Conference Conference { get; set; }

        [JsonProperty("division")]
        public Division Division { get; set; }

        /// <summary>
        /// Coaches are deserialized as Player objects, so each one holds only the fields that
        /// Player maps.
        /// </summary>
        [JsonProperty("coaches")]
        public List<Player> Coaches { get; set; }

        [JsonProperty("positions")]
        public Positions Positions { get; set; }
    }
}
