/*
 * Groups per-play boolean markers read from JSON. Each is a nullable bool with three states: true,
 * false, or null when the key is absent. Event, Homerun and HitByPitch share this class.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Flags
    {
        [JsonProperty("is_ab_over")]
        public bool? IsAbOver { get; set; }

        [JsonProperty("is_bunt")]
        public bool? IsBunt { get; set; }

        [JsonProperty("is_double_play")]
        public bool? IsDoublePlay { get; set; }

        [JsonProperty("is_hit")]
        public bool? IsHit { get; set; }

        [JsonProperty("is_passed_ball")]
        public bool? IsPassedBall { get; set; }

        [JsonProperty("is_triple_play")]
        public bool? IsTriplePlay { get; set; }

        [JsonProperty("is_wild_pitch")]
        public bool? IsWildPitch { get; set; }
    }
}
