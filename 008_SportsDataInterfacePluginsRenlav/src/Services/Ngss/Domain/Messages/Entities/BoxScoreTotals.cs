/*
 * Whole-game box score split into home and away team blocks, bound to the "total" property of
 * BoxScoreMessage.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

public class BoxScoreTotals
{
  [JsonProperty("gameId")]
  public string GameId { get; set; }
  
  [JsonProperty("homeTeam")]
  public TeamInBoxScore HomeTeam { get; set; }
  
  [JsonProperty("awayTeam")]
  public TeamInBoxScore AwayTeam { get; set; }
}
