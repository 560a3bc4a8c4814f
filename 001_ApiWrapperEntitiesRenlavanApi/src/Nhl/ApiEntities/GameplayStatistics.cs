using ApiWrapper.JsonHelpers.Nhl;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    /// <summary>
    /// Statistics for one strength or situation. One class serves faceoff, shot, goalie, power-play
    /// and penalty-kill counts, so most properties are null in any given response.
    /// </summary>
    public class GameplayStatistics
    {
        /// <summary>
        /// Total number of faceoffs won on this strength
        /// </summary>
        [JsonProperty("faceoffs_won")]
        public double? FaceoffsWon { get; set; }

        /// <summary>
        /// Total number of faceoffs lost on this strength
        /// </summary>
        [JsonProperty("faceoffs_lost")]
        public double? FaceoffsLost { get; set; }

        /// <summary>
        /// Total number of shots on this strength
        /// </summary>
        [JsonProperty("shots")]
        public double? Shots { get; set; }

        /// <summary>
        /// Total goals scored on this strength
        /// </summary>
        [JsonProperty("goals")]
        public double? Goals { get; set; }

        /// <summary>
        /// Total missed shots on this strength
        /// </summary>
        [JsonProperty("missed_shots")]
        public double? MissedShots { get; set; }

        /// <summary>
        /// Total assists on this strength
        /// </summary>
        [JsonProperty("assists")]
        public double? Assists { get; set; }

        /// <summary>
        /// Passed through from the service and never computed from FaceoffsWon and FaceoffsLost.
        /// </summary>
        [JsonProperty("faceoff_win_pct")]
        public double? FaceoffWinPct { get; set; }

        /// <summary>
        /// Faceoff count kept as a double, like the other counters in this class.
        /// </summary>
        [JsonProperty("faceoffs")]
        public double? Faceoffs { get; set; }

        /// <summary>
        /// Nested breakdown by strength, using the Strength type.
        /// </summary>
        [JsonProperty("strength")]
        public List<Strength> Strength { get; set; }

        /// <summary>
        /// Total shots against on this strength
        /// </summary>
        [JsonProperty("shots_against")]
        public double? ShotsAgainst { get; set; }

        /// <summary>
        /// Total goals against on this strength
        /// </summary>
        [JsonProperty("goals_against")]
        public double? GoalsAgainst { get; set; }

        /// <summary>
        /// Total saves on this strength
        /// </summary>
        [JsonProperty("saves")]
        public double? Saves { get; set; }

        /// <summary>
        /// Save percentage as the service sends it, with no check that it matches Saves divided by
        /// ShotsAgainst.
        /// </summary>
        [JsonProperty("saves_pct")]
        public double? SavesPct { get; set; }

        /// <summary>
        /// Total faceoffs won on this strength
        /// </summary>
        [JsonProperty("won")]
        public double? Won { get; set; }

        /// <summary>
        /// Total faceoffs lost on this strength
        /// </summary>
        [JsonProperty("lost")]
        public double? Lost { get; set; }

        /// <summary>
        /// Pairs with Won and Lost, but it is never checked against them.
        /// </summary>
        [JsonProperty("win_pct")]
        public double? WinPct { get; set; }

        /// <summary>
        /// The converter exists because "total" is a string here but an int in Faceoffs. It turns
        /// whatever JSON the service sends into a string.
        /// </summary>
        [JsonProperty("total")]
        [JsonConverter(typeof(FlexibleTotalConverter))]
        public string Total { get; set; }

        /// <summary>
        /// Power-play or penalty-kill chances. Points and Percentage are scored against these.
        /// </summary>
        [JsonProperty("opportunities")]
        public int? Opportunities { get; set; }

        [JsonProperty("points")]
        public int? Points { get; set; }

        /// <summary>
        /// Passed through from the service. For example, 3 conversions in 10 opportunities gives 30
        /// or 0.3, depending on the service's scale.
        /// </summary>
        [JsonProperty("percentage")]
        public double? Percentage { get; set; }

        /// <summary>
        /// Penalty-kill percentage. It maps to a different C# name than the JSON key "kill_pct".
        /// </summary>
        [JsonProperty("kill_pct")]
        public double? KillPercentage { get; set; }
    }
}
