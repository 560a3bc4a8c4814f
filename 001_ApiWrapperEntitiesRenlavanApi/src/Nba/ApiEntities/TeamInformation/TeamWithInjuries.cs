/*
 * A Team with a players list, which is null when the players key is absent.
 */
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation
{
  public class TeamWithInjuries : Team
  {
    [Newtonsoft.Json.JsonProperty("players")]
    public List<Player> Players { get; set; }
  }
}
