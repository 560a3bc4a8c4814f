/*
 * Holds one schedule entry from a daily change log; each property is filled by Newtonsoft from the
 * snake_case JSON key named in its attribute.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class DailyChangeLogSchedule
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("season_id")]
        public string SeasonId { get; set; }

        /// <summary>
        /// Nullable, so an absent or null last_modified stays null instead of DateTime.MinValue.
        /// </summary>
        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }
    }
}
