/*
 * Represents one ranked row in a LeaderCategory list, naming the Player and TeamCommon it belongs
 * to alongside the statistic values. The same shape serves every category, and a counter whose key
 * is missing from the row stays null, so null means not reported rather than zero. SavePct and
 * Average are the only double? fields; all other counters are int?.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class Leader
    {
        /// <summary>
        /// Rank is nullable; rows without a rank key keep null, so sort with a null-aware
        /// comparison.
        /// </summary>
        [JsonProperty("rank")]
        public int? Rank { get; set; }

        [JsonProperty("games_played")]
        public int? GamesPlayed { get; set; }

        [JsonProperty("penalty_minutes")]
        public int? PenaltyMinutes { get; set; }

        [JsonProperty("player")]
        public Player Player { get; set; }

        [JsonProperty("team")]
        public TeamCommon Team { get; set; }

        [JsonProperty("goals")]
        public int? Goals { get; set; }

        [JsonProperty("assists")]
        public int? Assists { get; set; }

        [JsonProperty("points")]
        public int? Points { get; set; }

        [JsonProperty("hits")]
        public int? Hits { get; set; }

        [JsonProperty("minutes")]
        public int? Minutes { get; set; }

        [JsonProperty("wins")]
        public int? Wins { get; set; }

        [JsonProperty("losses")]
        public int? Losses { get; set; }

        [JsonProperty("overtime_losses")]
        public int? OvertimeLosses { get; set; }

        [JsonProperty("goals_against")]
        public int? GoalsAgainst { get; set; }

        [JsonProperty("shots_against")]
        public int? ShotsAgainst { get; set; }

        [JsonProperty("save_pct")]
        public double? SavePct { get; set; }

        [JsonProperty("average")]
        public double? Average { get; set; }

        [JsonProperty("shots")]
        public int? Shots { get; set; }

        /// <summary>
        /// int? is signed, so a negative value deserializes unchanged.
        /// </summary>
        [JsonProperty("plus_minus")]
        public int? PlusMinus { get; set; }

        [JsonProperty("powerplay_goals")]
        public int? PowerplayGoals { get; set; }

        [JsonProperty("game_winning_goals")]
        public int? GameWinningGoals { get; set; }

        [JsonProperty("shorthanded_goals")]
        public int? ShorthandedGoals { get; set; }

        [JsonProperty("shutouts")]
        public int? Shutouts { get; set; }
    }
}
