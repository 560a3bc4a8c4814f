/*
 * Identifies a standings entry by id, name, market and SrId. Json.NET parses LastModified into a
 * DateTime, while the other fields stay strings.
 */
using System;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Standing
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("market")]
        public string Market { get; set; }

        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        [JsonProperty("sr_id")]
        public string SrId { get; set; }
    }
}
