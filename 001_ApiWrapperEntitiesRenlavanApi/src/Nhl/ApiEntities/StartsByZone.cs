using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Statistics by zone</summary>
    public class StartsByZone {
        /// <summary>Attribute offensive</summary>
        [JsonProperty("offensive")]
        public int? Offensive { get; set; }

        /// <summary>Attribute offensive_pct</summary>
        [JsonProperty("offensive_pct")]
        public double? OffensivePct { get; set; }

        /// <summary>Attribute defensive</summary>
        [JsonProperty("defensive")]
        public int? Defensive { get; set; }

        /// <summary>Attribute defensive_pct</summary>
        [JsonProperty("defensive_pct")]
        public double? DefensivePct { get; set; }

        /// <summary>Attribute neutral</summary>
        [JsonProperty("neutral")]
        public int? Neutral { get; set; }

        /// <summary>Attribute neutral_pct</summary>
        [JsonProperty("neutral_pct")]
        public double? NeutralPct { get; set; }

    }
}
