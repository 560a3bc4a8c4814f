/*
 * Maps one pickoff event from JSON: inning, half and sequence number, identifiers and status,
 * timestamps, and the nested count, flags, pitcher, hitter and runners entities. IntentionalWalk
 * reads the same fourteen keys into the same types in a separate class, so the two must be changed
 * together.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Pickoff
    {
        [JsonProperty("inning")]
        public int? Inning { get; set; }
        [JsonProperty("inning_half")]
        public string InningHalf { get; set; }
        [JsonProperty("sequence_number")]
        public int? SequenceNumber { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("outcome_id")]
        public string OutcomeId { get; set; }
        /// <summary>
        /// Timestamps are DateTime?; a missing key leaves them null.
        /// </summary>
        [JsonProperty("created_at")]
        public DateTime? CreatedAt { get; set; }
        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("flags")]
        public Flags Flags { get; set; }
        [JsonProperty("count")]
        public Count Count { get; set; }
        [JsonProperty("pitcher")]
        public Pitcher Pitcher { get; set; }
        [JsonProperty("hitter")]
        public Hitter Hitter { get; set; }
        [JsonProperty("runners")]
        public List<Runner> Runners { get; set; }
    }
}
