using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Statistics in zone</summary>
    public class StatisticsInZone {
        /// <summary>Attribute goals</summary>
        [JsonProperty("goals")]
        public double? Goals { get; set; }

        /// <summary>Attribute shots</summary>
        [JsonProperty("shots")]
        public double? Shots { get; set; }

        /// <summary>Attribute missed_shots</summary>
        [JsonProperty("missed_shots")]
        public double? MissedShots { get; set; }

        /// <summary>Attribute blocked_att</summary>
        [JsonProperty("blocked_att")]
        public double? BlockedAtt { get; set; }

        /// <summary>Attribute shooting_pct</summary>
        [JsonProperty("shooting_pct")]
        public double? ShootingPct { get; set; }

        /// <summary>Attribute shot_att</summary>
        [JsonProperty("shot_att")]
        public double? ShotAtt { get; set; }

        /// <summary>Attribute goals_against</summary>
        [JsonProperty("goals_against")]
        public double? GoalsAgainst { get; set; }

        /// <summary>Attribute shots_against</summary>
        [JsonProperty("shots_against")]
        public double? ShotsAgainst { get; set; }

        /// <summary>Attribute saves</summary>
        [JsonProperty("saves")]
        public double? Saves { get; set; }

        /// <summary>Attribute saves_pct</summary>
        [JsonProperty("saves_pct")]
        public double? SavesPct { get; set; }

    }
}
