/*
 * A Team with the extra team_basket value, kept as a string.
 */
namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation
{
  public class TeamAttribution : Team
  {
    [Newtonsoft.Json.JsonProperty("team_basket")]
    public string TeamBasket { get; set; }
  }
}
