/*
 * Holds a statistics block under short JSON keys, a subset of PerformanceStatistics' keys plus
 * value, without fields such as era, win or save; counters are nullable ints, and obp, ops and slg
 * nullable doubles that stay null when absent.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PitcherHand
    {
        [JsonProperty("ab")]
        public int? Ab { get; set; }
        /// <summary>
        /// avg is text, unlike the double rates beside it, so it needs parsing before any
        /// comparison with them.
        /// </summary>
        [JsonProperty("avg")]
        public string Avg { get; set; }
        [JsonProperty("bb")]
        public int? Bb { get; set; }
        [JsonProperty("cs")]
        public int? Cs { get; set; }
        [JsonProperty("d")]
        public int? D { get; set; }
        [JsonProperty("h")]
        public int? H { get; set; }
        [JsonProperty("hbp")]
        public int? Hbp { get; set; }
        [JsonProperty("hr")]
        public int? Hr { get; set; }
        [JsonProperty("ibb")]
        public int? Ibb { get; set; }
        [JsonProperty("ktotal")]
        public int? Ktotal { get; set; }
        [JsonProperty("obp")]
        public double? Obp { get; set; }
        [JsonProperty("ops")]
        public double? Ops { get; set; }
        [JsonProperty("rbi")]
        public int? Rbi { get; set; }
        [JsonProperty("runs")]
        public int? Runs { get; set; }
        [JsonProperty("s")]
        public int? S { get; set; }
        [JsonProperty("sb")]
        public int? Sb { get; set; }
        [JsonProperty("slg")]
        public double? Slg { get; set; }
        [JsonProperty("t")]
        public int? T { get; set; }
        /// <summary>
        /// value is a string beside the numbers and is not computed from them.
        /// </summary>
        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
