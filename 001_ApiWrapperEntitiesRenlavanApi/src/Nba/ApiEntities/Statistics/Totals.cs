/*
 * Gives Newtonsoft a target for an NBA aggregate statistics block, with one property per JSON
 * statistic key. Counts are nullable ints and rates or ratios are nullable doubles. A key that is
 * absent or null therefore stays null, while an explicit zero is kept. For example, "points": 0
 * gives Points == 0, but a payload without "points" leaves Points null. Nothing here derives one
 * value from another: each percentage is read as sent, not computed from its made and attempted
 * pair.
 */
namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics
{
    using Newtonsoft.Json;

    public class Totals
    {
        [JsonProperty("assists")]
        public int? Assists { get; set; }

        /// <summary>
        /// A double because the ratio is fractional; for example, a payload value of 2.5 binds as
        /// 2.5.
        /// </summary>
        [JsonProperty("assists_turnover_ratio")]
        public double? AssistsTurnoverRatio { get; set; }

        [JsonProperty("bench_points")]
        public int? BenchPoints { get; set; }

        [JsonProperty("blocked_att")]
        public int? BlockedAtt { get; set; }

        [JsonProperty("blocks")]
        public int? Blocks { get; set; }

        [JsonProperty("coach_ejections")]
        public int? CoachEjections { get; set; }

        [JsonProperty("coach_tech_fouls")]
        public int? CoachTechFouls { get; set; }

        [JsonProperty("defensive_assists")]
        public int? DefensiveAssists { get; set; }

        [JsonProperty("defensive_rebounds")]
        public int? DefensiveRebounds { get; set; }

        [JsonProperty("double_doubles")]
        public int? DoubleDoubles { get; set; }

        /// <summary>
        /// Percentages here and in the other *Pct fields are bound as the JSON sends them, with no
        /// scaling or rounding applied.
        /// </summary>
        [JsonProperty("effective_fg_pct")]
        public double? EffectiveFgPct { get; set; }

        /// <summary>
        /// An int unlike the percentage fields, so a fractional JSON value here would not bind as
        /// an int.
        /// </summary>
        [JsonProperty("efficiency")]
        public int? Efficiency { get; set; }

        [JsonProperty("ejections")]
        public int? Ejections { get; set; }

        [JsonProperty("fast_break_att")]
        public int? FastBreakAtt { get; set; }

        [JsonProperty("fast_break_made")]
        public int? FastBreakMade { get; set; }

        [JsonProperty("fast_break_pct")]
        public double? FastBreakPct { get; set; }

        /// <summary>
        /// FastBreakPts is a separate count from FastBreakMade and FastBreakAtt; no relation
        /// between them is enforced here.
        /// </summary>
        [JsonProperty("fast_break_pts")]
        public int? FastBreakPts { get; set; }

        [JsonProperty("field_goals_att")]
        public int? FieldGoalsAtt { get; set; }

        [JsonProperty("field_goals_made")]
        public int? FieldGoalsMade { get; set; }

        [JsonProperty("field_goals_pct")]
        public double? FieldGoalsPct { get; set; }

        [JsonProperty("flagrant_fouls")]
        public int? FlagrantFouls { get; set; }

        [JsonProperty("foulouts")]
        public int? Foulouts { get; set; }

        [JsonProperty("fouls_drawn")]
        public int? FoulsDrawn { get; set; }

        [JsonProperty("free_throws_att")]
        public int? FreeThrowsAtt { get; set; }

        [JsonProperty("free_throws_made")]
        public int? FreeThrowsMade { get; set; }

        [JsonProperty("free_throws_pct")]
        public double? FreeThrowsPct { get; set; }

        [JsonProperty("games_played")]
        public int? GamesPlayed { get; set; }

        [JsonProperty("games_started")]
        public int? GamesStarted { get; set; }

        /// <summary>
        /// Minus and Plus are separate nullable counts; no net value is stored or computed from
        /// them.
        /// </summary>
        [JsonProperty("minus")]
        public int? Minus { get; set; }

        /// <summary>
        /// A double rather than an int, so fractional minutes bind without loss.
        /// </summary>
        [JsonProperty("minutes")]
        public double? Minutes { get; set; }

        [JsonProperty("offensive_fouls")]
        public int? OffensiveFouls { get; set; }

        [JsonProperty("offensive_rebounds")]
        public int? OffensiveRebounds { get; set; }

        [JsonProperty("personal_fouls")]
        public int? PersonalFouls { get; set; }

        [JsonProperty("plus")]
        public int? Plus { get; set; }

        [JsonProperty("points")]
        public int? Points { get; set; }

        [JsonProperty("points_against")]
        public int? PointsAgainst { get; set; }

        [JsonProperty("points_in_paint")]
        public int? PointsInPaint { get; set; }

        /// <summary>
        /// The paint made and attempt counts sit beside PointsInPaint and PointsInPaintPct as
        /// independent values; nothing checks that they agree.
        /// </summary>
        [JsonProperty("points_in_paint_att")]
        public int? PointsInPaintAtt { get; set; }

        [JsonProperty("points_in_paint_made")]
        public int? PointsInPaintMade { get; set; }

        [JsonProperty("points_in_paint_pct")]
        public double? PointsInPaintPct { get; set; }

        [JsonProperty("points_off_turnovers")]
        public int? PointsOffTurnovers { get; set; }

        [JsonProperty("rebounds")]
        public int? Rebounds { get; set; }

        [JsonProperty("second_chance_att")]
        public int? SecondChanceAtt { get; set; }

        [JsonProperty("second_chance_made")]
        public int? SecondChanceMade { get; set; }

        [JsonProperty("second_chance_pct")]
        public double? SecondChancePct { get; set; }

        [JsonProperty("second_chance_pts")]
        public int? SecondChancePts { get; set; }

        [JsonProperty("steals")]
        public int? Steals { get; set; }

        [JsonProperty("team_defensive_rebounds")]
        public int? TeamDefensiveRebounds { get; set; }

        [JsonProperty("team_fouls")]
        public int? TeamFouls { get; set; }

        [JsonProperty("team_offensive_rebounds")]
        public int? TeamOffensiveRebounds { get; set; }

        [JsonProperty("team_tech_fouls")]
        public int? TeamTechFouls { get; set; }

        [JsonProperty("tech_fouls")]
        public int? TechFouls { get; set; }

        [JsonProperty("technical_other")]
        public int? TechnicalOther { get; set; }

        [JsonProperty("three_points_att")]
        public int? ThreePointsAtt { get; set; }

        [JsonProperty("three_points_made")]
        public int? ThreePointsMade { get; set; }

        [JsonProperty("three_points_pct")]
        public double? ThreePointsPct { get; set; }

        [JsonProperty("total_fouls")]
        public int? TotalFouls { get; set; }

        /// <summary>
        /// TotalRebounds, Rebounds and the team rebound fields are each bound from their own key;
        /// none is summed from the others.
        /// </summary>
        [JsonProperty("total_rebounds")]
        public int? TotalRebounds { get; set; }

        [JsonProperty("triple_doubles")]
        public int? TripleDoubles { get; set; }

        /// <summary>
        /// Unlike the other *Att fields this is a double, so a fractional attempt value from the
        /// payload binds without truncation.
        /// </summary>
        [JsonProperty("true_shooting_att")]
        public double? TrueShootingAtt { get; set; }

        [JsonProperty("true_shooting_pct")]
        public double? TrueShootingPct { get; set; }

        [JsonProperty("turnovers")]
        public int? Turnovers { get; set; }

        [JsonProperty("two_points_att")]
        public int? TwoPointsAtt { get; set; }

        [JsonProperty("two_points_made")]
        public int? TwoPointsMade { get; set; }

        [JsonProperty("two_points_pct")]
        public double? TwoPointsPct { get; set; }

        /// <summary>
        /// Keys are matched by their exact attribute strings, so a misspelled key in the payload
        /// leaves its property null without raising an error.
        /// </summary>
        [JsonProperty("tech_fouls_non_unsportsmanlike")]
        public int? TechFoulsNonUnsportsmanlike { get; set; }

        [JsonProperty("team_rebounds")]
        public int? TeamRebounds { get; set; }
    }
}
