/*
 * A Team with its own Averages and Totals blocks, read from the average and total keys.
 */
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation
{
  public class TeamInPlayerProfile : Team
  {
    [JsonProperty("average")]
    public Averages Averages { get; set; }
    [JsonProperty("total")]
    public Totals Totals { get; set; }
  }
}
