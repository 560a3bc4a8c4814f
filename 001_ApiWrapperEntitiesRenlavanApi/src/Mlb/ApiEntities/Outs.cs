/*
 * Holds out counters read under short JSON keys into nullable ints that stay null when absent.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Outs
    {
        [JsonProperty("fidp")]
        public int? Fidp { get; set; }
        [JsonProperty("fo")]
        public int? Fo { get; set; }
        [JsonProperty("gidp")]
        public int? Gidp { get; set; }
        [JsonProperty("go")]
        public int? Go { get; set; }
        /// <summary>
        /// klook, kswing and ktotal repeat keys Outcome declares; the classes are separate, so each
        /// reads its own values independently.
        /// </summary>
        [JsonProperty("klook")]
        public int? Klook { get; set; }
        [JsonProperty("kswing")]
        public int? Kswing { get; set; }
        [JsonProperty("ktotal")]
        public int? Ktotal { get; set; }
        [JsonProperty("lidp")]
        public int? Lidp { get; set; }
        [JsonProperty("lo")]
        public int? Lo { get; set; }
        [JsonProperty("po")]
        public int? Po { get; set; }
        [JsonProperty("sacfly")]
        public int? Sacfly { get; set; }
        [JsonProperty("sachit")]
        public int? Sachit { get; set; }
    }
}
