using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Statistic</summary>
    public class Statistic {
        /// <summary>Attribute win</summary>
        [JsonProperty("win")]
        public bool? Win { get; set; }

        /// <summary>Attribute type</summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>Attribute strength</summary>
        [JsonProperty("strength")]
        public string Strength { get; set; }

        /// <summary>Attribute zone</summary>
        [JsonProperty("zone")]
        public string Zone { get; set; }

        /// <summary>Entity team</summary>
        [JsonProperty("team")]
        public TeamExtended Team { get; set; }

        /// <summary>Entity player</summary>
        [JsonProperty("player")]
        public Player Player { get; set; }

        /// <summary>Attribute saved</summary>
        [JsonProperty("saved")]
        public bool? Saved { get; set; }

        /// <summary>Attribute goal</summary>
        [JsonProperty("goal")]
        public bool? Goal { get; set; }

        /// <summary>Attribute assist_type</summary>
        [JsonProperty("assist_type")]
        public string AssistType { get; set; }

        /// <summary>Attribute severity</summary>
        [JsonProperty("severity")]
        public string Severity { get; set; }

        /// <summary>Attribute minutes</summary>
        [JsonProperty("minutes")]
        public int? Minutes { get; set; }

    }
}
