/*
 * Maps a block of nullable pitch counters and per_* rates; absent keys leave null.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Pitches
    {
        [JsonProperty("btotal")]
        public int? Btotal { get; set; }
        [JsonProperty("count")]
        public int? Count { get; set; }
        [JsonProperty("ktotal")]
        public int? Ktotal { get; set; }
        /// <summary>
        /// Rates use double? while the totals above use int?, so fractional values are kept.
        /// </summary>
        [JsonProperty("per_bf")]
        public double? PerBf { get; set; }
        [JsonProperty("per_ip")]
        public double? PerIp { get; set; }
        [JsonProperty("per_start")]
        public double? PerStart { get; set; }
    }
}
