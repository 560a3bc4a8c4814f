using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Scoring details per team</summary>
    public class Scoring {
        /// <summary>Attribute number</summary>
        [JsonProperty("number")]
        public int? Number { get; set; }

        /// <summary>Attribute sequence</summary>
        [JsonProperty("sequence")]
        public int? Sequence { get; set; }

        /// <summary>Attribute points</summary>
        [JsonProperty("points")]
        public int? Points { get; set; }

        /// <summary>Attribute type</summary>
        [JsonProperty("type")]
        public string Type { get; set; }

    }
}
