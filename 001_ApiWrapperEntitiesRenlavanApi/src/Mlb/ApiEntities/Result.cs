/*
 * Maps an id, season id, title and last-modified time; its keys and types match Schedule exactly,
 * so one payload can fill either.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Result
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        [JsonProperty("season_id")]
        public string SeasonId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
