/*
 * Maps a steal block used by both Starters and StatisticsOverall: three int? counts and a double?
 * percentage, each null when its key is absent.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Steal
    {
        [JsonProperty("caught")]
        public int? Caught { get; set; }

        [JsonProperty("pct")]
        public double? Pct { get; set; }

        [JsonProperty("pickoff")]
        public int? Pickoff { get; set; }

        [JsonProperty("stolen")]
        public int? Stolen { get; set; }
    }
}
