using System.Collections.Generic;
using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

/*
 * Emitted at sequential breakpoints in the feed depending upon the sport.
 * Useful to accelerate the speed at which historical box scores could be calculated
 * Recommended for partners that want to aggregate the stats from the events to enable faster processing 
 * at the breakpoints. You have to watch for 2 types (period and total) and only one corresponding 
 * to a breakpoint will be emitted at a time.
 */
public class BoxScoreMessage : BaseMessage
{
  /// <summary>
  /// Only one breakpoint type arrives at a time, so either this or Periods may be null. Check both.
  /// </summary>
  [JsonProperty("total")]
  public BoxScoreTotals BoxScoreTotals { get; set; }

  [JsonProperty("gameId")]
  public string GameId { get; set; }

  [JsonProperty("periods")]
  public List<PeriodInBoxScore> Periods { get; set; }
}
