/*
 * Extends Team with one game's data: points, bonus, timeouts, record, scoring entries, leaders,
 * statistics, coaches and players. Each list stays null when its key is absent.
 */
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation
{
  public class TeamGameData : Team
  {
    [JsonProperty("points")]
    public int? Points { get; set; }
    [JsonProperty("bonus")]
    public bool? Bonus { get; set; }
    [JsonProperty("remaining_timeouts")]
    public int? RemainingTimeouts { get; set; }
    [JsonProperty("record")]
    public Record Record { get; set; }
    [JsonProperty("scoring")]
    public List<Scoring> Scoring { get; set; }
    [JsonProperty("leaders")]
    public Leaders Leaders { get; set; }
    /// <summary>
    /// The full Statistics.Statistics path is needed because the imported Statistics namespace
    /// shares the class's name.
    /// </summary>
    [JsonProperty("statistics")]
    public Statistics.Statistics Statistics { get; set; }
    [JsonProperty("coaches")]
    public List<Coach> Coaches { get; set; }
    [JsonProperty("players")]
    public List<Player> Players { get; set; }
  }
}
