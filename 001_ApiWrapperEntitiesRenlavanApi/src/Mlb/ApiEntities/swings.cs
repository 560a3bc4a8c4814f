/*
 * Maps the swings block of StatisticsOverall: one int? total and three double? rates, all supplied
 * by the feed; nothing here computes them.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Swings
    {
        [JsonProperty("strike_pct")]
        public double? StrikePct { get; set; }

        [JsonProperty("swing_rate")]
        public double? SwingRate { get; set; }

        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("whiff_rate")]
        public double? WhiffRate { get; set; }
    }
}
