using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Shots per type</summary>
    public class Shots {
        /// <summary>Attribute wrist_shot_shots</summary>
        [JsonProperty("wrist_shot_shots")]
        public double? WristShotShots { get; set; }

        /// <summary>Attribute wrist_shot_goals</summary>
        [JsonProperty("wrist_shot_goals")]
        public double? WristShotGoals { get; set; }

        /// <summary>Attribute poke_shot_shots</summary>
        [JsonProperty("poke_shot_shots")]
        public double? PokeShotShots { get; set; }

        /// <summary>Attribute poke_shot_goals</summary>
        [JsonProperty("poke_shot_goals")]
        public double? PokeShotGoals { get; set; }

        /// <summary>Attribute cradle_shot_shots</summary>
        [JsonProperty("cradle_shot_shots")]
        public double? CradleShotShots { get; set; }

        /// <summary>Attribute cradle_shot_goals</summary>
        [JsonProperty("cradle_shot_goals")]
        public double? CradleShotGoals { get; set; }

        /// <summary>Attribute bat_shot_shots</summary>
        [JsonProperty("bat_shot_shots")]
        public double? BatShotShots { get; set; }

        /// <summary>Attribute bat_shot_goals</summary>
        [JsonProperty("bat_shot_goals")]
        public double? BatShotGoals { get; set; }

        /// <summary>Attribute between_legs_shot_shots</summary>
        [JsonProperty("between_legs_shot_shots")]
        public double? BetweenLegsShotShots { get; set; }

        /// <summary>Attribute between_legs_shot_goals</summary>
        [JsonProperty("between_legs_shot_goals")]
        public double? BetweenLegsShotGoals { get; set; }

        /// <summary>Attribute slap_shot_shots</summary>
        [JsonProperty("slap_shot_shots")]
        public double? SlapShotShots { get; set; }

        /// <summary>Attribute slap_shot_goals</summary>
        [JsonProperty("slap_shot_goals")]
        public double? SlapShotGoals { get; set; }

        /// <summary>Attribute backhand_shot_shots</summary>
        [JsonProperty("backhand_shot_shots")]
        public double? BackhandShotShots { get; set; }

        /// <summary>Attribute backhand_shot_goals</summary>
        [JsonProperty("backhand_shot_goals")]
        public double? BackhandShotGoals { get; set; }

        /// <summary>Attribute tip_shot_shots</summary>
        [JsonProperty("tip_shot_shots")]
        public double? TipShotShots { get; set; }

        /// <summary>Attribute tip_shot_goals</summary>
        [JsonProperty("tip_shot_goals")]
        public double? TipShotGoals { get; set; }

        /// <summary>Attribute snap_shot_shots</summary>
        [JsonProperty("snap_shot_shots")]
        public double? SnapShotShots { get; set; }

        /// <summary>Attribute snap_shot_goals</summary>
        [JsonProperty("snap_shot_goals")]
        public double? SnapShotGoals { get; set; }

        /// <summary>Attribute wrap_around_shot_shots</summary>
        [JsonProperty("wrap_around_shot_shots")]
        public double? WrapAroundShotShots { get; set; }

        /// <summary>Attribute wrap_around_shot_goals</summary>
        [JsonProperty("wrap_around_shot_goals")]
        public double? WrapAroundShotGoals { get; set; }

    }
}
