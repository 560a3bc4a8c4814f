/*
 * Describes one game event read from JSON, with fields for shots, rebounds and free throws; fields
 * that do not apply to an event stay null. The using line brings in the TeamInformation namespace,
 * where Team is declared.
 */
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics
{
  public class EventStatistic
  {
    [JsonProperty("type")]
    public string Type { get; set; }
    /// <summary>
    /// Made is bool?, so a missing key (null) stays distinct from a miss (false).
    /// </summary>
    [JsonProperty("made")]
    public bool? Made { get; set; }
    [JsonProperty("shot_type")]
    public string ShotType { get; set; }
    [JsonProperty("shot_distance")]
    public double? ShotDistance { get; set; }
    [JsonProperty("team")]
    public Team Team { get; set; }
    [JsonProperty("player")]
    public Player Player { get; set; }
    [JsonProperty("rebound_type")]
    public string ReboundType { get; set; }
    [JsonProperty("shot_type_desc")]
    public string ShotTypeDesc { get; set; }
    [JsonProperty("points")]
    public int? Points { get; set; }
    [JsonProperty("three_point_shot")]
    public bool? ThreePointShot { get; set; }
    [JsonProperty("free_throw_type")]
    public string FreeThrowType { get; set; }
  }
}
