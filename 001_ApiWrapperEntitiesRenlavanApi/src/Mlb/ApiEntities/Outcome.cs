/*
 * Counts pitch outcomes read from JSON, each a nullable int that stays null when its key is
 * missing.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Outcome
    {
        [JsonProperty("ball")]
        public int? Ball { get; set; }
        [JsonProperty("btotal")]
        public int? Btotal { get; set; }
        [JsonProperty("dirtball")]
        public int? Dirtball { get; set; }
        [JsonProperty("foul")]
        public int? Foul { get; set; }
        [JsonProperty("iball")]
        public int? Iball { get; set; }
        [JsonProperty("klook")]
        public int? Klook { get; set; }
        [JsonProperty("kswing")]
        public int? Kswing { get; set; }
        /// <summary>
        /// ktotal is read as its own key and is not summed from klook and kswing here.
        /// </summary>
        [JsonProperty("ktotal")]
        public int? Ktotal { get; set; }
    }
}
