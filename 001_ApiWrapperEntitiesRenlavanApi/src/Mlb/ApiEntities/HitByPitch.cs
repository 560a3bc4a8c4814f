/*
 * Describes one hit-by-pitch play as bound from JSON. It repeats the event-level fields (count,
 * flags, hitter, pitcher, runners, inning and timestamps) in its own object. An Event lists these
 * under HitByPitches, so data of this kind sits at two levels, and each copy is deserialized on
 * its own.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class HitByPitch
    {
        [JsonProperty("count")]
        public Count Count { get; set; }

        [JsonProperty("created_at")]
        public DateTime? CreatedAt { get; set; }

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

        /// <summary>
        /// This is null when absent, so check HasValue before comparing. Relational operators on
        /// int? return false whenever either side is null.
        /// </summary>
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
