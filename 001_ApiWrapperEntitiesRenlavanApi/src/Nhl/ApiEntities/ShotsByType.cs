using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Stats by shot type</summary>
    public class ShotsByType {
        /// <summary>Attribute type</summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>Attribute shots</summary>
        [JsonProperty("shots")]
        public int? Shots { get; set; }

        /// <summary>Attribute goals</summary>
        [JsonProperty("goals")]
        public int? Goals { get; set; }

        /// <summary>Attribute pct</summary>
        [JsonProperty("pct")]
        public double? Pct { get; set; }

    }
}
