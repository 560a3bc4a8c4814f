/*
 * Holds one split of statistics, labelled by whichever fields the JSON fills: category,
 * conference, day, rest days, division, month, opponent, position, venue or week. Own and opponent
 * figures come as separate AggregateStatistics, each with its own totals and averages. The day,
 * rest, month, position and week labels are plain strings, left unparsed.
 */
namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics
{
  public class Split
  {
    [Newtonsoft.Json.JsonProperty("average")]
    public Averages Averages { get; set; }
    [Newtonsoft.Json.JsonProperty("category")]
    public string Category { get; set; }
    [Newtonsoft.Json.JsonProperty("conference")]
    public Conference Conference { get; set; }
    [Newtonsoft.Json.JsonProperty("day_of_week")]
    public string DayOfWeek { get; set; }
    [Newtonsoft.Json.JsonProperty("days_of_rest")]
    public string DaysOfRest { get; set; }
    [Newtonsoft.Json.JsonProperty("division")]
    public Division Division { get; set; }
    [Newtonsoft.Json.JsonProperty("month")]
    public string Month { get; set; }
    /// <summary>
    /// TeamInformation.Team is written with its namespace because this file has no using for that
    /// namespace.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("opponent")]
    public TeamInformation.Team Opponent { get; set; }
    [Newtonsoft.Json.JsonProperty("opponents")]
    public AggregateStatistics Opponents { get; set; }
    [Newtonsoft.Json.JsonProperty("own_record")]
    public AggregateStatistics OwnRecord { get; set; }
    [Newtonsoft.Json.JsonProperty("position")]
    public string Position { get; set; }
    [Newtonsoft.Json.JsonProperty("total")]
    public Totals Totals { get; set; }
    [Newtonsoft.Json.JsonProperty("venue")]
    public Venue Venue { get; set; }
    [Newtonsoft.Json.JsonProperty("week")]
    public string Week { get; set; }
  }
}
