using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Extended team details</summary>
    public class TeamExtended : TeamCommon {
        /// <summary>Entity faceoffs</summary>
        [JsonProperty("faceoffs")]
        public Faceoffs Faceoffs { get; set; }

        /// <summary>Collection players</summary>
        [JsonProperty("players")]
        public List<PlayerExtended> Players { get; set; }

        /// <summary>Collection scoring</summary>
        [JsonProperty("scoring")]
        public List<Scoring> Scoring { get; set; }

        /// <summary>Entity leaders</summary>
        [JsonProperty("leaders")]
        public Leaders Leaders { get; set; }

        /// <summary>Entity rank</summary>
        [JsonProperty("rank")]
        public RankSimple RankSimple { get; set; }

        /// <summary>Entity venue</summary>
        [JsonProperty("venue")]
        public Venue Venue { get; set; }

        /// <summary>Attribute games_played</summary>
        [JsonProperty("games_played")]
        public double? GamesPlayed { get; set; }

        /// <summary>Attribute wins</summary>
        [JsonProperty("wins")]
        public double? Wins { get; set; }

        /// <summary>Attribute losses</summary>
        [JsonProperty("losses")]
        public double? Losses { get; set; }

        /// <summary>Attribute overtime_losses</summary>
        [JsonProperty("overtime_losses")]
        public double? OvertimeLosses { get; set; }

        /// <summary>Attribute win_pct</summary>
        [JsonProperty("win_pct")]
        public double? WinPct { get; set; }

        /// <summary>Attribute shootout_wins</summary>
        [JsonProperty("shootout_wins")]
        public double? ShootoutWins { get; set; }

        /// <summary>Attribute shootout_losses</summary>
        [JsonProperty("shootout_losses")]
        public double? ShootoutLosses { get; set; }

        /// <summary>Attribute goals_for</summary>
        [JsonProperty("goals_for")]
        public double? GoalsFor { get; set; }

        /// <summary>Attribute goals_against</summary>
        [JsonProperty("goals_against")]
        public double? GoalsAgainst { get; set; }

        /// <summary>Attribute goal_diff</summary>
        [JsonProperty("goal_diff")]
        public double? GoalDiff { get; set; }

        /// <summary>Attribute powerplays</summary>
        [JsonProperty("powerplays")]
        public double? Powerplays { get; set; }

        /// <summary>Attribute powerplay_goals</summary>
        [JsonProperty("powerplay_goals")]
        public double? PowerplayGoals { get; set; }

        /// <summary>Attribute powerplay_pct</summary>
        [JsonProperty("powerplay_pct")]
        public double? PowerplayPct { get; set; }

        /// <summary>Attribute powerplays_against</summary>
        [JsonProperty("powerplays_against")]
        public double? PowerplaysAgainst { get; set; }

        /// <summary>Attribute powerplay_goals_against</summary>
        [JsonProperty("powerplay_goals_against")]
        public double? PowerplayGoalsAgainst { get; set; }

        /// <summary>Attribute penalty_killing_pct</summary>
        [JsonProperty("penalty_killing_pct")]
        public double? PenaltyKillingPct { get; set; }

        /// <summary>Attribute points_pct</summary>
        [JsonProperty("points_pct")]
        public double? PointsPct { get; set; }

        /// <summary>Attribute points_per_game</summary>
        [JsonProperty("points_per_game")]
        public double? PointsPerGame { get; set; }

        /// <summary>Attribute regulation_wins</summary>
        [JsonProperty("regulation_wins")]
        public double? RegulationWins { get; set; }

        /// <summary>Collection records</summary>
        [JsonProperty("records")]
        public List<RecordStatistics> Records { get; set; }

        /// <summary>Entity calc_rank</summary>
        [JsonProperty("calc_rank")]
        public CalcRank CalcRank { get; set; }

        /// <summary>Entity streak</summary>
        [JsonProperty("streak")]
        public Streak Streak { get; set; }

    }
}
