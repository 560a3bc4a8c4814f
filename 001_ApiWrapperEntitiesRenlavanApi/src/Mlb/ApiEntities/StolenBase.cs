/*
 * Holds one stolen-base entry as Newtonsoft.Json reads it from the feed. Each property is bound to
 * the snake_case key named in its JsonProperty attribute. A key that is absent or null leaves its
 * property null, and that includes the Fielders and Runners lists, which are not replaced with
 * empty ones.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class StolenBase
    {
        [JsonProperty("count")]
        public Count Count { get; set; }

        /// <summary>
        /// Date strings are turned into DateTime values by the serializer's default date handling,
        /// and CreatedAt and UpdatedAt are each filled independently from their own key.
        /// </summary>
        [JsonProperty("created_at")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("fielders")]
        public List<Fielder> Fielders { get; set; }

        [JsonProperty("flags")]
        public Flags Flags { get; set; }

        [JsonProperty("hitter")]
        public Hitter Hitter { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("inning")]
        public int? Inning { get; set; }

        [JsonProperty("inning_half")]
        public string InningHalf { get; set; }

        [JsonProperty("outcome_id")]
        public string OutcomeId { get; set; }

        [JsonProperty("pitcher")]
        public Pitcher Pitcher { get; set; }

        [JsonProperty("runners")]
        public List<Runner> Runners { get; set; }

        [JsonProperty("sequence_number")]
        public int? SequenceNumber { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt { get; set; }
    }
}
