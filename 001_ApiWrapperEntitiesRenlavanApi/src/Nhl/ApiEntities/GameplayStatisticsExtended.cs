/*
 * Deserialization target for a broad statistics record that extends GameplayStatistics with
 * skater, goaltending, discipline and season counters; Goaltending, GoaltendingTimeOnIce and
 * PeriodGameplayStatistics use it for their total or average slot. Nearly all counters are
 * double?, so both whole and fractional JSON numbers fit, and a key missing from the payload
 * leaves its property null rather than zero. A few keys are kept as strings, so callers must parse
 * those themselves before doing arithmetic.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class GameplayStatisticsExtended : GameplayStatistics
    {
        [JsonProperty("blocked_shots")]
        public double? BlockedShots { get; set; }

        [JsonProperty("points")]
        public double? Points { get; set; }

        [JsonProperty("blocked_att")]
        public double? BlockedAtt { get; set; }

        [JsonProperty("team_penalty_minutes")]
        public double? TeamPenaltyMinutes { get; set; }

        [JsonProperty("penalties")]
        public double? Penalties { get; set; }

        [JsonProperty("hits")]
        public double? Hits { get; set; }

        [JsonProperty("takeaways")]
        public double? Takeaways { get; set; }

        [JsonProperty("giveaways")]
        public double? Giveaways { get; set; }

        [JsonProperty("team_penalties")]
        public double? TeamPenalties { get; set; }

        [JsonProperty("penalty_minutes")]
        public double? PenaltyMinutes { get; set; }

        /// <summary>
        /// Shifts is double? while NumberOfShifts further down is int?; they are read from
        /// different keys, and either or both may be null.
        /// </summary>
        [JsonProperty("shifts")]
        public double? Shifts { get; set; }

        /// <summary>
        /// Overtime, Powerplay, Shorthanded and Evenstrength are kept as text, unlike the numeric
        /// overtime_goals, overtime_assists and overtime_shots fields below, so they cannot be
        /// summed with those without parsing.
        /// </summary>
        [JsonProperty("overtime")]
        public string Overtime { get; set; }

        [JsonProperty("powerplay")]
        public string Powerplay { get; set; }

        [JsonProperty("shorthanded")]
        public string Shorthanded { get; set; }

        [JsonProperty("evenstrength")]
        public string Evenstrength { get; set; }

        [JsonProperty("games_played")]
        public double? GamesPlayed { get; set; }

        [JsonProperty("powerplays")]
        public double? Powerplays { get; set; }

        /// <summary>
        /// ShootingPct is a plain double? with no scaling or range check, so it keeps whatever
        /// scale the payload sends.
        /// </summary>
        [JsonProperty("shooting_pct")]
        public double? ShootingPct { get; set; }

        [JsonProperty("plus_minus")]
        public double? PlusMinus { get; set; }

        [JsonProperty("overtime_goals")]
        public double? OvertimeGoals { get; set; }

        [JsonProperty("overtime_assists")]
        public double? OvertimeAssists { get; set; }

        [JsonProperty("overtime_shots")]
        public double? OvertimeShots { get; set; }

        [JsonProperty("emptynet_goals")]
        public double? EmptynetGoals { get; set; }

        [JsonProperty("penalties_major")]
        public double? PenaltiesMajor { get; set; }

        [JsonProperty("penalties_match")]
        public double? PenaltiesMatch { get; set; }

        [JsonProperty("penalties_minor")]
        public double? PenaltiesMinor { get; set; }

        [JsonProperty("penalties_misconduct")]
        public double? PenaltiesMisconduct { get; set; }

        [JsonProperty("total_goals_against")]
        public double? TotalGoalsAgainst { get; set; }

        [JsonProperty("total_shots_against")]
        public double? TotalShotsAgainst { get; set; }

        [JsonProperty("losses")]
        public double? Losses { get; set; }

        [JsonProperty("overtime_losses")]
        public double? OvertimeLosses { get; set; }

        [JsonProperty("shutouts")]
        public double? Shutouts { get; set; }

        [JsonProperty("wins")]
        public double? Wins { get; set; }

        [JsonProperty("winning_goals")]
        public double? WinningGoals { get; set; }

        [JsonProperty("games_scratched")]
        public double? GamesScratched { get; set; }

        [JsonProperty("games_started")]
        public double? GamesStarted { get; set; }

        [JsonProperty("first_star")]
        public double? FirstStar { get; set; }

        [JsonProperty("second_star")]
        public double? SecondStar { get; set; }

        [JsonProperty("third_star")]
        public double? ThirdStar { get; set; }

        /// <summary>
        /// The total key is bound to a string named TotalString, so it holds text rather than a
        /// count; Goaltending and PeriodGameplayStatistics each hold a whole object of this class
        /// under their own total key.
        /// </summary>
        [JsonProperty("total")]
        public string TotalString { get; set; }

        [JsonProperty("avg_goals_against")]
        public double? AvgGoalsAgainst { get; set; }

        /// <summary>
        /// Nullable bool: null means the key was absent, which is distinct from an explicit false.
        /// </summary>
        [JsonProperty("winning_goal")]
        public bool? WinningGoal { get; set; }

        /// <summary>
        /// The only int? counter in this class, unlike the double? counters around it.
        /// </summary>
        [JsonProperty("number_of_shifts")]
        public int? NumberOfShifts { get; set; }

        [JsonProperty("credit")]
        public string Credit { get; set; }
    }
}
