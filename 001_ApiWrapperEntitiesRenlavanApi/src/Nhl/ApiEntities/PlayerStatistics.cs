/*
 * Player record carrying statistics, time-on-ice totals and averages, and goaltending figures on
 * top of the inherited PlayerExtended fields.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PlayerStatistics : PlayerExtended
    {
        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        [JsonProperty("time_on_ice")]
        public TimeOnIceTotalsAndAverages TimeOnIceTotalsAndAverages { get; set; }

        [JsonProperty("goaltending")]
        public Goaltending Goaltending { get; set; }
    }
}
