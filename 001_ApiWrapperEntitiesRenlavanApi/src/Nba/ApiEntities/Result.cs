/*
 * Identifies one result by id, title and season id. LastModified is parsed into a DateTime during
 * deserialization, while the other fields stay strings.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Result
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("season_id")]
        public string SeasonId { get; set; }

        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        [JsonProperty("sr_id")]
        public string SrId { get; set; }
    }
}
