/*
 * Holds averaged figures read by Newtonsoft.Json, each bound to a snake_case JSON key by its
 * JsonProperty attribute. Every property is a double?, so fractional values fit, and a key that is
 * absent or null leaves the property null rather than zero. The class has no logic of its own and
 * sits inside AggregateStatistics, Split and TeamInPlayerProfile.
 */
namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics
{
  public class Averages
  {
    /// <summary>
    /// Deserialization matches on the JsonProperty string, not the C# name, so a property can be
    /// renamed freely while the string stays, but changing the string changes which key is read.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("assists")]
    public double? Assists { get; set; }
    [Newtonsoft.Json.JsonProperty("bench_points")]
    public double? BenchPoints { get; set; }
    [Newtonsoft.Json.JsonProperty("blocked_att")]
    public double? BlockedAtt { get; set; }
    [Newtonsoft.Json.JsonProperty("blocks")]
    public double? Blocks { get; set; }
    [Newtonsoft.Json.JsonProperty("def_rebounds")]
    public double? DefRebounds { get; set; }
    [Newtonsoft.Json.JsonProperty("efficiency")]
    public double? Efficiency { get; set; }
    [Newtonsoft.Json.JsonProperty("fast_break_att")]
    public double? FastBreakAtt { get; set; }
    [Newtonsoft.Json.JsonProperty("fast_break_made")]
    public double? FastBreakMade { get; set; }
    [Newtonsoft.Json.JsonProperty("fast_break_pts")]
    public double? FastBreakPts { get; set; }
    [Newtonsoft.Json.JsonProperty("field_goals_att")]
    public double? FieldGoalsAtt { get; set; }
    [Newtonsoft.Json.JsonProperty("field_goals_made")]
    public double? FieldGoalsMade { get; set; }
    [Newtonsoft.Json.JsonProperty("flagrant_fouls")]
    public double? FlagrantFouls { get; set; }
    [Newtonsoft.Json.JsonProperty("fouls_drawn")]
    public double? FoulsDrawn { get; set; }
    [Newtonsoft.Json.JsonProperty("free_throws_att")]
    public double? FreeThrowsAtt { get; set; }
    [Newtonsoft.Json.JsonProperty("free_throws_made")]
    public double? FreeThrowsMade { get; set; }
    /// <summary>
    /// Minutes is numeric here, whereas Statistics.Minutes is a string, so code comparing the two
    /// must convert one side first.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("minutes")]
    public double? Minutes { get; set; }
    [Newtonsoft.Json.JsonProperty("offensive_fouls")]
    public double? OffensiveFouls { get; set; }
    [Newtonsoft.Json.JsonProperty("off_rebounds")]
    public double? OffRebounds { get; set; }
    [Newtonsoft.Json.JsonProperty("personal_fouls")]
    public double? PersonalFouls { get; set; }
    [Newtonsoft.Json.JsonProperty("points")]
    public double? Points { get; set; }
    [Newtonsoft.Json.JsonProperty("points_in_paint")]
    public double? PointsInPaint { get; set; }
    [Newtonsoft.Json.JsonProperty("points_in_paint_att")]
    public double? PointsInPaintAtt { get; set; }
    [Newtonsoft.Json.JsonProperty("points_in_paint_made")]
    public double? PointsInPaintMade { get; set; }
    [Newtonsoft.Json.JsonProperty("points_off_turnovers")]
    public double? PointsOffTurnovers { get; set; }
    [Newtonsoft.Json.JsonProperty("rebounds")]
    public double? Rebounds { get; set; }
    [Newtonsoft.Json.JsonProperty("second_chance_att")]
    public double? SecondChanceAtt { get; set; }
    [Newtonsoft.Json.JsonProperty("second_chance_made")]
    public double? SecondChanceMade { get; set; }
    [Newtonsoft.Json.JsonProperty("second_chance_pts")]
    public double? SecondChancePts { get; set; }
    [Newtonsoft.Json.JsonProperty("steals")]
    public double? Steals { get; set; }
    [Newtonsoft.Json.JsonProperty("three_points_att")]
    public double? ThreePointsAtt { get; set; }
    [Newtonsoft.Json.JsonProperty("three_points_made")]
    public double? ThreePointsMade { get; set; }
    /// <summary>
    /// The class carries attempt and made counts but no percentage fields, so any ratio is left to
    /// the caller, who must handle a null or zero attempt count; for example, 4 made over 10
    /// attempted gives 0.4, while 0 attempts has no ratio.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("true_shooting_att")]
    public double? TrueShootingAtt { get; set; }
    [Newtonsoft.Json.JsonProperty("turnovers")]
    public double? Turnovers { get; set; }
    [Newtonsoft.Json.JsonProperty("two_points_att")]
    public double? TwoPointsAtt { get; set; }
    [Newtonsoft.Json.JsonProperty("two_points_made")]
    public double? TwoPointsMade { get; set; }
  }
}
