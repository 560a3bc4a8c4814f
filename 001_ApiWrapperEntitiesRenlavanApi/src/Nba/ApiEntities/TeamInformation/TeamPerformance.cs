/*
 * Extends Team with standings data: wins and losses, win percentage, points for and against, point
 * difference, rank objects, games behind, streak, records, colors and venue. The numeric fields
 * are nullable and are taken as sent. For example, WinPct is never recomputed here, so 30 wins and
 * 10 losses show 0.75 only if the source sends 0.75.
 */
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation
{
  public class TeamPerformance : Team
  {
    [Newtonsoft.Json.JsonProperty("calc_rank")]
    public CalcRank CalcRank { get; set; }
    [Newtonsoft.Json.JsonProperty("games_behind")]
    public GamesBehind GamesBehind { get; set; }
    [Newtonsoft.Json.JsonProperty("losses")]
    public int? Losses { get; set; }
    /// <summary>
    /// PointDiff, PointsFor and PointsAgainst are double?, while Wins and Losses are int?.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("point_diff")]
    public double? PointDiff { get; set; }
    [Newtonsoft.Json.JsonProperty("points_against")]
    public double? PointsAgainst { get; set; }
    [Newtonsoft.Json.JsonProperty("points_for")]
    public double? PointsFor { get; set; }
    [Newtonsoft.Json.JsonProperty("rank")]
    public Rank Rank { get; set; }
    [Newtonsoft.Json.JsonProperty("records")]
    public List<Record> Records { get; set; }
    [Newtonsoft.Json.JsonProperty("streak")]
    public Streak Streak { get; set; }
    [Newtonsoft.Json.JsonProperty("team_colors")]
    public List<TeamColor> TeamColors { get; set; }
    [Newtonsoft.Json.JsonProperty("venue")]
    public Venue Venue { get; set; }
    [Newtonsoft.Json.JsonProperty("win_pct")]
    public double? WinPct { get; set; }
    [Newtonsoft.Json.JsonProperty("wins")]
    public int? Wins { get; set; }
  }
}
