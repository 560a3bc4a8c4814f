/*
 * Holds one period's box-score style figures, its scoring summary and its event list, all
 * deserialized by Json.NET through the snake_case names in each JsonProperty. Counts are nullable
 * integers and rates are nullable doubles, so a key the feed leaves out stays null and can be told
 * apart from a real zero. No property is computed or cross-checked: a made count, its attempts and
 * its percentage each arrive independently. Type, Id, Number and Sequence identify the period.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Period
    {
        /// <summary>
        /// Type is free text, and nothing here restricts it to a fixed set of values.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Number and Sequence are separate nullable integers and nothing here ties them together,
        /// so ordering code must choose which one it sorts by.
        /// </summary>
        [JsonProperty("number")]
        public int? Number { get; set; }

        [JsonProperty("sequence")]
        public int? Sequence { get; set; }

        /// <summary>
        /// Minutes is kept as the raw JSON string rather than a TimeSpan, so callers must parse any
        /// clock format themselves.
        /// </summary>
        [JsonProperty("minutes")]
        public string Minutes { get; set; }

        [JsonProperty("field_goals_made")]
        public int? FieldGoalsMade { get; set; }

        [JsonProperty("field_goals_att")]
        public int? FieldGoalsAtt { get; set; }

        /// <summary>
        /// The percentage is stored as sent, not derived. With 5 made of 10 attempted, the class
        /// does not check whether this field reads 50 or 0.5, so its scale is whatever the feed
        /// uses.
        /// </summary>
        [JsonProperty("field_goals_pct")]
        public double? FieldGoalsPct { get; set; }

        [JsonProperty("three_points_made")]
        public int? ThreePointsMade { get; set; }

        [JsonProperty("three_points_att")]
        public int? ThreePointsAtt { get; set; }

        [JsonProperty("three_points_pct")]
        public double? ThreePointsPct { get; set; }

        [JsonProperty("two_points_made")]
        public int? TwoPointsMade { get; set; }

        [JsonProperty("two_points_att")]
        public int? TwoPointsAtt { get; set; }

        [JsonProperty("two_points_pct")]
        public double? TwoPointsPct { get; set; }

        [JsonProperty("blocked_att")]
        public int? BlockedAtt { get; set; }

        [JsonProperty("free_throws_made")]
        public int? FreeThrowsMade { get; set; }

        [JsonProperty("free_throws_att")]
        public int? FreeThrowsAtt { get; set; }

        [JsonProperty("free_throws_pct")]
        public double? FreeThrowsPct { get; set; }

        [JsonProperty("offensive_rebounds")]
        public int? OffensiveRebounds { get; set; }

        [JsonProperty("defensive_rebounds")]
        public int? DefensiveRebounds { get; set; }

        [JsonProperty("rebounds")]
        public int? Rebounds { get; set; }

        [JsonProperty("assists")]
        public int? Assists { get; set; }

        [JsonProperty("turnovers")]
        public int? Turnovers { get; set; }

        [JsonProperty("steals")]
        public int? Steals { get; set; }

        [JsonProperty("blocks")]
        public int? Blocks { get; set; }

        /// <summary>
        /// The ratio arrives precomputed. With 12 assists and 0 turnovers nothing here divides, so
        /// no division by zero can occur in this class.
        /// </summary>
        [JsonProperty("assists_turnover_ratio")]
        public double? AssistsTurnoverRatio { get; set; }

        [JsonProperty("personal_fouls")]
        public int? PersonalFouls { get; set; }

        [JsonProperty("offensive_fouls")]
        public int? OffensiveFouls { get; set; }

        [JsonProperty("points")]
        public int? Points { get; set; }

        [JsonProperty("fast_break_pts")]
        public int? FastBreakPts { get; set; }

        [JsonProperty("second_chance_pts")]
        public int? SecondChancePts { get; set; }

        [JsonProperty("team_turnovers")]
        public int? TeamTurnovers { get; set; }

        [JsonProperty("points_off_turnovers")]
        public int? PointsOffTurnovers { get; set; }

        [JsonProperty("team_rebounds")]
        public int? TeamRebounds { get; set; }

        [JsonProperty("flagrant_fouls")]
        public int? FlagrantFouls { get; set; }

        [JsonProperty("player_tech_fouls")]
        public int? PlayerTechFouls { get; set; }

        [JsonProperty("team_tech_fouls")]
        public int? TeamTechFouls { get; set; }

        [JsonProperty("coach_tech_fouls")]
        public int? CoachTechFouls { get; set; }

        /// <summary>
        /// PlsMin, Plus and Minus map three distinct keys. PlsMin is not computed as Plus minus
        /// Minus here, so with Plus 10 and Minus 4 it need not read 6.
        /// </summary>
        [JsonProperty("pls_min")]
        public int? PlsMin { get; set; }
        
        [JsonProperty("effective_fg_pct")]
        public double? EffectiveFgPct { get; set; }

        [JsonProperty("bench_points")]
        public int? BenchPoints { get; set; }

        [JsonProperty("points_in_paint")]
        public int? PointsInPaint { get; set; }

        [JsonProperty("points_in_paint_att")]
        public int? PointsInPaintAtt { get; set; }

        [JsonProperty("points_in_paint_made")]
        public int? PointsInPaintMade { get; set; }

        [JsonProperty("points_in_paint_pct")]
        public double? PointsInPaintPct { get; set; }

        /// <summary>
        /// TrueShootingAtt is a double, unlike the other attempt counts, so fractional attempt
        /// values from the feed deserialize without loss.
        /// </summary>
        [JsonProperty("true_shooting_att")]
        public double? TrueShootingAtt { get; set; }

        [JsonProperty("true_shooting_pct")]
        public double? TrueShootingPct { get; set; }

        [JsonProperty("biggest_lead")]
        public int? BiggestLead { get; set; }

        [JsonProperty("fouls_drawn")]
        public int? FoulsDrawn { get; set; }

        /// <summary>
        /// Efficiency is an integer and EfficiencyGameScore is a double. They map different keys
        /// and are never converted into each other.
        /// </summary>
        [JsonProperty("efficiency")]
        public int? Efficiency { get; set; }

        [JsonProperty("efficiency_game_score")]
        public double? EfficiencyGameScore { get; set; }

        [JsonProperty("defensive_rating")]
        public double? DefensiveRating { get; set; }

        [JsonProperty("offensive_rating")]
        public double? OffensiveRating { get; set; }

        [JsonProperty("points_against")]
        public int? PointsAgainst { get; set; }

        /// <summary>
        /// Possessions are doubles, so fractional values survive. The per-possession figures
        /// further down are read as sent, not computed from these.
        /// </summary>
        [JsonProperty("possessions")]
        public double? Possessions { get; set; }

        [JsonProperty("opponent_possessions")]
        public double? OpponentPossessions { get; set; }

        /// <summary>
        /// The team offensive and defensive rebound counts map keys separate from TeamRebounds,
        /// TotalRebounds and Rebounds, and none of these five is summed from the others here.
        /// </summary>
        [JsonProperty("team_defensive_rebounds")]
        public int? TeamDefensiveRebounds { get; set; }

        [JsonProperty("team_offensive_rebounds")]
        public int? TeamOffensiveRebounds { get; set; }

        /// <summary>
        /// TimeLeading is a string like Minutes, so callers must interpret its duration format.
        /// </summary>
        [JsonProperty("time_leading")]
        public string TimeLeading { get; set; }

        [JsonProperty("defensive_points_per_possession")]
        public double? DefensivePointsPerPossession { get; set; }
        
        [JsonProperty("offensive_points_per_possession")]
        public double? OffensivePointsPerPossession { get; set; }

        /// <summary>
        /// TeamFouls, TotalFouls, TechFouls and the per-kind foul counts are independent keys;
        /// TotalFouls is not the sum of the others in this class.
        /// </summary>
        [JsonProperty("team_fouls")]
        public int? TeamFouls { get; set; }

        [JsonProperty("total_rebounds")]
        public int? TotalRebounds { get; set; }

        [JsonProperty("total_fouls")]
        public int? TotalFouls { get; set; }

        [JsonProperty("second_chance_att")]
        public int? SecondChanceAtt { get; set; }

        [JsonProperty("second_chance_made")]
        public int? SecondChanceMade { get; set; }

        [JsonProperty("second_chance_pct")]
        public double? SecondChancePct { get; set; }

        [JsonProperty("fast_break_att")]
        public int? FastBreakAtt { get; set; }

        [JsonProperty("fast_break_made")]
        public int? FastBreakMade { get; set; }

        [JsonProperty("fast_break_pct")]
        public double? FastBreakPct { get; set; }

        [JsonProperty("tech_fouls")]
        public int? TechFouls { get; set; }

        [JsonProperty("minus")]
        public int? Minus { get; set; }

        [JsonProperty("plus")]
        public int? Plus { get; set; }

        [JsonProperty("defensive_rebounds_pct")]
        public double? DefensiveReboundsPct { get; set; }

        [JsonProperty("offensive_rebounds_pct")]
        public double? OffensiveReboundsPct { get; set; }

        [JsonProperty("rebounds_pct")]
        public double? ReboundsPct { get; set; }

        [JsonProperty("steals_pct")]
        public double? StealsPct { get; set; }

        [JsonProperty("turnovers_pct")]
        public double? TurnoversPct { get; set; }

        /// <summary>
        /// Scoring is a nested object from the Statistics namespace, and it stays null if the
        /// period JSON has no scoring key.
        /// </summary>
        [JsonProperty("scoring")]
        public Scoring Scoring { get; set; }

        /// <summary>
        /// Events stays null, not empty, when the key is missing, so callers must check for null
        /// before iterating it.
        /// </summary>
        [JsonProperty("events")]
        public List<Event> Events { get; set; }
    }
}
