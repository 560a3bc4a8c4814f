/*
 * Identifies one player by name, id, jersey number and positions, and attaches that player's
 * Statistics block. JerseyNumber and the ids are strings, so their values are kept as sent rather
 * than parsed.
 */
namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics
{
  public class LeaderStatistic
  {
    [Newtonsoft.Json.JsonProperty("full_name")]
    public string FullName { get; set; }
    [Newtonsoft.Json.JsonProperty("id")]
    public string Id { get; set; }
    [Newtonsoft.Json.JsonProperty("jersey_number")]
    public string JerseyNumber { get; set; }
    [Newtonsoft.Json.JsonProperty("position")]
    public string Position { get; set; }
    [Newtonsoft.Json.JsonProperty("primary_position")]
    public string PrimaryPosition { get; set; }
    [Newtonsoft.Json.JsonProperty("reference")]
    public string Reference { get; set; }
    [Newtonsoft.Json.JsonProperty("sr_id")]
    public string SrId { get; set; }
    [Newtonsoft.Json.JsonProperty("statistics")]
    public Statistics Statistics { get; set; }
  }
}
