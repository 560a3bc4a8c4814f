using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Team record statistics</summary>
    public class RecordStatistics {
        /// <summary>Attribute record_type</summary>
        [JsonProperty("record_type")]
        public string RecordType { get; set; }

        /// <summary>Attribute wins</summary>
        [JsonProperty("wins")]
        public int? Wins { get; set; }

        /// <summary>Attribute losses</summary>
        [JsonProperty("losses")]
        public int? Losses { get; set; }

        /// <summary>Attribute overtime_losses</summary>
        [JsonProperty("overtime_losses")]
        public int? OvertimeLosses { get; set; }

        /// <summary>Attribute win_pct</summary>
        [JsonProperty("win_pct")]
        public double? WinPct { get; set; }

        /// <summary>Attribute goals_for</summary>
        [JsonProperty("goals_for")]
        public int? GoalsFor { get; set; }

        /// <summary>Attribute goals_against</summary>
        [JsonProperty("goals_against")]
        public int? GoalsAgainst { get; set; }

        /// <summary>Attribute points</summary>
        [JsonProperty("points")]
        public int? Points { get; set; }

    }
}
