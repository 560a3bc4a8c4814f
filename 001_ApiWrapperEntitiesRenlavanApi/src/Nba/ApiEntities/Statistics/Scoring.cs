/*
 * Holds one scoring entry with nullable counters and the home and away TeamGameData. Because
 * TeamGameData itself holds a List<Scoring>, the two types can nest within each other as deeply as
 * the JSON does.
 */
namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics
{
  public class Scoring
  {
    [Newtonsoft.Json.JsonProperty("type")]
    public string Type { get; set; }
    [Newtonsoft.Json.JsonProperty("number")]
    public int? Number { get; set; }
    [Newtonsoft.Json.JsonProperty("sequence")]
    public int? Sequence { get; set; }
    [Newtonsoft.Json.JsonProperty("points")]
    public int? Points { get; set; }
    [Newtonsoft.Json.JsonProperty("times_tied")]
    public int? TimesTied { get; set; }
    [Newtonsoft.Json.JsonProperty("lead_changes")]
    public int? LeadChanges { get; set; }
    [Newtonsoft.Json.JsonProperty("home")]
    public TeamInformation.TeamGameData Home { get; set; }
    [Newtonsoft.Json.JsonProperty("away")]
    public TeamInformation.TeamGameData Away { get; set; }
  }
}
