/*
 * Pairs a Totals and an Averages object read from the JSON "total" and "average" keys.
 */
namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics
{
  public class AggregateStatistics
  {
    [Newtonsoft.Json.JsonProperty("total")]
    public Totals Totals { get; set; }
    [Newtonsoft.Json.JsonProperty("average")]
    public Averages Averages { get; set; }
  }
}
