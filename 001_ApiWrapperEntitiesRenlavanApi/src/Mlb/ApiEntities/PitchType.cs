/*
 * Maps one entry of a pitch-type list from JSON, combining nullable speed and count figures with
 * nested InPlay, Onbase, Outcome, Outs and Swings objects.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PitchType
    {
        /// <summary>
        /// Speeds and counts are nullable, so a missing or null JSON value yields null rather than
        /// 0, letting callers tell absent data from a real zero.
        /// </summary>
        [JsonProperty("avg_speed")]
        public double? AvgSpeed { get; set; }

        [JsonProperty("count")]
        public int? Count { get; set; }

        [JsonProperty("gbfb")]
        public double? Gbfb { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("in_play")]
        public InPlay InPlay { get; set; }

        [JsonProperty("max_speed")]
        public double? MaxSpeed { get; set; }

        [JsonProperty("min_speed")]
        public double? MinSpeed { get; set; }

        [JsonProperty("onbase")]
        public Onbase Onbase { get; set; }

        [JsonProperty("outcome")]
        public Outcome Outcome { get; set; }

        [JsonProperty("outs")]
        public Outs Outs { get; set; }

        [JsonProperty("swings")]
        public Swings Swings { get; set; }

        /// <summary>
        /// Separate from id; both are kept as raw strings with no parsing.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
