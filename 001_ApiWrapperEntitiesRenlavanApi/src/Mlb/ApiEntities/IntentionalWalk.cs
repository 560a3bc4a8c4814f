/*
 * Maps one intentional-walk event from JSON onto typed properties by their JsonProperty names,
 * handing the nested count, flags, pitcher, hitter and runners to their own entity classes in the
 * same pass. Pickoff reads the same fourteen keys into the same types but shares no base with this
 * class, so a change to one does not reach the other.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class IntentionalWalk
    {
        [JsonProperty("count")]
        public Count Count { get; set; }

        /// <summary>
        /// Keys absent from the JSON leave the nullable time and number fields null rather than
        /// zero or DateTime.MinValue.
        /// </summary>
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
