/*
 * Box score for a single period, listed in BoxScoreMessage.Periods. The JSON "period" value lands
 * in PeriodSequence, which is kept apart from PeriodNumber and PeriodType.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

public class PeriodInBoxScore
{
  [JsonProperty("periodNumber")]
  public int PeriodNumber { get; set; }
  
  [JsonProperty("periodType")]
  public string PeriodType { get; set; }
  
  [JsonProperty("period")]
  public int PeriodSequence { get; set; }
  
  [JsonProperty("gameId")]
  public string GameId { get; set; }
  
  [JsonProperty("homeTeam")]
  public TeamInBoxScore HomeTeam { get; set; }
  
  [JsonProperty("awayTeam")]
  public TeamInBoxScore AwayTeam { get; set; }
}
