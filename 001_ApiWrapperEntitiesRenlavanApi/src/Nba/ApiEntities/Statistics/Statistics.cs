/*
 * Carries a large set of figures for a team or player, read by Newtonsoft.Json from snake_case
 * keys. Counts are int?, rates and ratios are double?, a few yes/no marks are bool?, and minutes
 * and time leading are strings. Every field stays null when its key is absent. The class also
 * holds a nested MostUnanswered object and a Periods list, and is referenced by TeamGameData and
 * LeaderStatistic.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics
{
  public class Statistics
  {
    [JsonProperty("assists")]
    public int? Assists { get; set; }
    /// <summary>
    /// The ratio arrives precomputed. If it is derived from the counts instead, 20 assists over 10
    /// turnovers gives 2.0, and a zero turnover count has to be handled separately.
    /// </summary>
    [JsonProperty("assists_turnover_ratio")]
    public double? AssistsTurnoverRatio { get; set; }
    [JsonProperty("bench_points")]
    public int? BenchPoints { get; set; }
    [JsonProperty("biggest_lead")]
    public int? BiggestLead { get; set; }
    [JsonProperty("blocked_att")]
    public int? BlockedAtt { get; set; }
    [JsonProperty("blocks")]
    public int? Blocks { get; set; }
    [JsonProperty("coach_ejections")]
    public int? CoachEjections { get; set; }
    [JsonProperty("coach_tech_fouls")]
    public int? CoachTechFouls { get; set; }
    /// <summary>
    /// Per-possession values and ratings are taken as sent; nothing here recalculates them from
    /// Possessions or Points.
    /// </summary>
    [JsonProperty("defensive_points_per_possession")]
    public double? DefensivePointsPerPossession { get; set; }
    [JsonProperty("defensive_rating")]
    public double? DefensiveRating { get; set; }
    [JsonProperty("defensive_rebounds")]
    public int? DefensiveRebounds { get; set; }
    /// <summary>
    /// Percent fields are stored exactly as received, and their scale is not checked here.
    /// </summary>
    [JsonProperty("defensive_rebounds_pct")]
    public double? DefensiveReboundsPct { get; set; }
    [JsonProperty("double_double")]
    public bool? DoubleDouble { get; set; }
    [JsonProperty("effective_fg_pct")]
    public double? EffectiveFgPct { get; set; }
    /// <summary>
    /// Efficiency is int? here but double? in Averages, so moving values between the two types
    /// needs an explicit conversion.
    /// </summary>
    [JsonProperty("efficiency")]
    public int? Efficiency { get; set; }
    [JsonProperty("efficiency_game_score")]
    public double? EfficiencyGameScore { get; set; }
    [JsonProperty("ejections")]
    public int? Ejections { get; set; }
    [JsonProperty("fast_break_att")]
    public int? FastBreakAtt { get; set; }
    [JsonProperty("fast_break_made")]
    public int? FastBreakMade { get; set; }
    [JsonProperty("fast_break_pct")]
    public double? FastBreakPct { get; set; }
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
    /// <summary>
    /// Plus, Minus and PlsMin are read independently from three keys, and none is computed from the
    /// others.
    /// </summary>
    [JsonProperty("minus")]
    public int? Minus { get; set; }
    /// <summary>
    /// Minutes is a string, unlike the double? Minutes in Averages, so its text must be parsed
    /// before any arithmetic.
    /// </summary>
    [JsonProperty("minutes")]
    public string Minutes { get; set; }
    [JsonProperty("most_unanswered")]
    public MostUnanswered MostUnanswered { get; set; }
    [JsonProperty("offensive_fouls")]
    public int? OffensiveFouls { get; set; }
    [JsonProperty("offensive_points_per_possession")]
    public double? OffensivePointsPerPossession { get; set; }
    [JsonProperty("offensive_rating")]
    public double? OffensiveRating { get; set; }
    [JsonProperty("offensive_rebounds")]
    public int? OffensiveRebounds { get; set; }
    [JsonProperty("offensive_rebounds_pct")]
    public double? OffensiveReboundsPct { get; set; }
    [JsonProperty("opponent_possessions")]
    public double? OpponentPossessions { get; set; }
    /// <summary>
    /// Periods stays null, not empty, when the key is missing, so check it for null before
    /// iterating.
    /// </summary>
    [JsonProperty("periods")]
    public List<Period> Periods { get; set; }
    [JsonProperty("personal_fouls")]
    public int? PersonalFouls { get; set; }
    [JsonProperty("personal_rebounds")]
    public int? PersonalRebounds { get; set; }
    [JsonProperty("player_tech_fouls")]
    public int? PlayerTechFouls { get; set; }
    [JsonProperty("player_turnovers")]
    public int? PlayerTurnovers { get; set; }
    [JsonProperty("pls_min")]
    public int? PlsMin { get; set; }
    [JsonProperty("plus")]
    public int? Plus { get; set; }
    [JsonProperty("points")]
    public int? Points { get; set; }
    [JsonProperty("points_against")]
    public int? PointsAgainst { get; set; }
    [JsonProperty("points_in_paint")]
    public int? PointsInPaint { get; set; }
    [JsonProperty("points_in_paint_att")]
    public int? PointsInPaintAtt { get; set; }
    [JsonProperty("points_in_paint_made")]
    public int? PointsInPaintMade { get; set; }
    [JsonProperty("points_in_paint_pct")]
    public double? PointsInPaintPct { get; set; }
    [JsonProperty("points_off_turnovers")]
    public int? PointsOffTurnovers { get; set; }
    /// <summary>
    /// Possessions and OpponentPossessions are double?, so non-integer values fit.
    /// </summary>
    [JsonProperty("possessions")]
    public double? Possessions { get; set; }
    /// <summary>
    /// Rebounds, PersonalRebounds, TeamRebounds and TotalRebounds are separate keys, and no
    /// relation between them is enforced. The same holds for Turnovers, PlayerTurnovers,
    /// TeamTurnovers and TotalTurnovers.
    /// </summary>
    [JsonProperty("rebounds")]
    public int? Rebounds { get; set; }
    [JsonProperty("rebounds_pct")]
    public double? ReboundsPct { get; set; }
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
    [JsonProperty("steals_pct")]
    public double? StealsPct { get; set; }
    [JsonProperty("team_defensive_rebounds")]
    public int? TeamDefensiveRebounds { get; set; }
    [JsonProperty("team_fouls")]
    public int? TeamFouls { get; set; }
    [JsonProperty("team_offensive_rebounds")]
    public int? TeamOffensiveRebounds { get; set; }
    [JsonProperty("team_rebounds")]
    public int? TeamRebounds { get; set; }
    [JsonProperty("team_tech_fouls")]
    public int? TeamTechFouls { get; set; }
    [JsonProperty("team_turnovers")]
    public int? TeamTurnovers { get; set; }
    [JsonProperty("tech_fouls")]
    public int? TechFouls { get; set; }
    [JsonProperty("three_points_att")]
    public int? ThreePointsAtt { get; set; }
    [JsonProperty("three_points_made")]
    public int? ThreePointsMade { get; set; }
    [JsonProperty("three_points_pct")]
    public double? ThreePointsPct { get; set; }
    /// <summary>
    /// TimeLeading is a string like Minutes and must be parsed before use.
    /// </summary>
    [JsonProperty("time_leading")]
    public string TimeLeading { get; set; }
    [JsonProperty("total_fouls")]
    public int? TotalFouls { get; set; }
    [JsonProperty("total_rebounds")]
    public int? TotalRebounds { get; set; }
    [JsonProperty("total_turnovers")]
    public int? TotalTurnovers { get; set; }
    /// <summary>
    /// DoubleDouble and TripleDouble are bool?, so null means the key was absent, not false.
    /// </summary>
    [JsonProperty("triple_double")]
    public bool? TripleDouble { get; set; }
    /// <summary>
    /// TrueShootingAtt is double? while the other attempt counts are int?, so it can hold a
    /// non-integer value.
    /// </summary>
    [JsonProperty("true_shooting_att")]
    public double? TrueShootingAtt { get; set; }
    [JsonProperty("true_shooting_pct")]
    public double? TrueShootingPct { get; set; }
    [JsonProperty("turnovers")]
    public int? Turnovers { get; set; }
    [JsonProperty("turnovers_pct")]
    public double? TurnoversPct { get; set; }
    [JsonProperty("two_points_att")]
    public int? TwoPointsAtt { get; set; }
    [JsonProperty("two_points_made")]
    public int? TwoPointsMade { get; set; }
    [JsonProperty("two_points_pct")]
    public double? TwoPointsPct { get; set; }
  }
}
