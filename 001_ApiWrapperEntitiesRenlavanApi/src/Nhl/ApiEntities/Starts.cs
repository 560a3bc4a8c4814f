using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Team starts</summary>
    public class Starts {
        /// <summary>Attribute offensive_zone_starts</summary>
        [JsonProperty("offensive_zone_starts")]
        public double? OffensiveZoneStarts { get; set; }

        /// <summary>Attribute defensive_zone_starts</summary>
        [JsonProperty("defensive_zone_starts")]
        public double? DefensiveZoneStarts { get; set; }

        /// <summary>Attribute neutral_zone_starts</summary>
        [JsonProperty("neutral_zone_starts")]
        public double? NeutralZoneStarts { get; set; }

    }
}
