using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    /// <summary>
    /// Time on ice over a season or series: the totals, and the averages per game.
    /// </summary>
    public class TimeOnIceTotalsAndAverages
    {
        [JsonProperty("total")]
        public TimeOnIce Total { get; set; }

        [JsonProperty("average")]
        public TimeOnIce Average { get; set; }
    }
}
