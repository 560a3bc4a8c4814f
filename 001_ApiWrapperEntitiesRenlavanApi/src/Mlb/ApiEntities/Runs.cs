/*
 * Maps a block of nullable run counters: total, earned and unearned, plus the bqr, bqra, ir and
 * ira keys.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Runs
    {
        [JsonProperty("bqr")]
        public int? Bqr { get; set; }

        [JsonProperty("bqra")]
        public int? Bqra { get; set; }

        [JsonProperty("earned")]
        public int? Earned { get; set; }

        [JsonProperty("ir")]
        public int? Ir { get; set; }

        [JsonProperty("ira")]
        public int? Ira { get; set; }

        /// <summary>
        /// Read as sent; nothing here sums or checks earned plus unearned against it.
        /// </summary>
        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("unearned")]
        public int? Unearned { get; set; }
    }
}
