/*
 * Describes one home run as bound from JSON. Its shape matches HitByPitch plus HitLocation and
 * HitType, and an Event lists these under Homeruns. Every field is nullable or a reference type,
 * so any absent key leaves null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Homerun
    {
        [JsonProperty("count")]
        public Count Count { get; set; }

        [JsonProperty("created_at")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("flags")]
        public Flags Flags { get; set; }

        /// <summary>
        /// HitLocation and HitType are plain strings with no enum mapping, so new values from the
        /// feed bind without error, and callers must compare the text themselves.
        /// </summary>
        [JsonProperty("hit_location")]
        public string HitLocation { get; set; }

        [JsonProperty("hitter")]
        public Hitter Hitter { get; set; }

        [JsonProperty("hit_type")]
        public string HitType { get; set; }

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
