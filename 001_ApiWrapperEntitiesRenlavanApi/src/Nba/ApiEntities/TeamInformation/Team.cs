/*
 * Base team identity fields, inherited by TeamAttribution, TeamGameData, TeamInPlayerProfile,
 * TeamPerformance and TeamWithInjuries. A property added here is therefore read from the JSON of
 * every one of them. Seed is int? and stays null when absent.
 */
namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation
{
  public class Team
  {
    [Newtonsoft.Json.JsonProperty("alias")]
    public string Alias { get; set; }
    [Newtonsoft.Json.JsonProperty("id")]
    public string Id { get; set; }
    [Newtonsoft.Json.JsonProperty("market")]
    public string Market { get; set; }
    [Newtonsoft.Json.JsonProperty("name")]
    public string Name { get; set; }
    [Newtonsoft.Json.JsonProperty("reference")]
    public string Reference { get; set; }
    [Newtonsoft.Json.JsonProperty("sr_id")]
    public string SrId { get; set; }
    [Newtonsoft.Json.JsonProperty("seed")]
    public int? Seed { get; set; }
    [Newtonsoft.Json.JsonProperty("franchise_id")]
    public string FranchiseId { get; set; }
  }
}
