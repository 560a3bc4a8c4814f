/*
 * Maps a scoring line with home and away Team objects, errors, hits and runs as IntWithDefault,
 * nullable number and sequence values, and a type string.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Scoring
    {
        [JsonProperty("away")]
        public Team Away { get; set; }

        [JsonProperty("errors")]
        public IntWithDefault Errors { get; set; }

        [JsonProperty("hits")]
        public IntWithDefault Hits { get; set; }

        [JsonProperty("home")]
        public Team Home { get; set; }

        /// <summary>
        /// number and sequence are separate keys and both stay null when absent.
        /// </summary>
        [JsonProperty("number")]
        public int? Number { get; set; }

        [JsonProperty("runs")]
        public IntWithDefault Runs { get; set; }

        [JsonProperty("sequence")]
        public int? Sequence { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
