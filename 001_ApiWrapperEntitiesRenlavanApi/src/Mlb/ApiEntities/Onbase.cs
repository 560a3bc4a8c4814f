/*
 * Holds on-base counters read under short JSON keys; all are nullable ints except h9 and hr9,
 * which are doubles and can carry fractions. Missing keys stay null.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Onbase
    {
        [JsonProperty("bb")]
        public int? Bb { get; set; }
        [JsonProperty("cycle")]
        public int? Cycle { get; set; }
        [JsonProperty("d")]
        public int? D { get; set; }
        [JsonProperty("fc")]
        public int? Fc { get; set; }
        [JsonProperty("h")]
        public int? H { get; set; }
        [JsonProperty("h9")]
        public double? H9 { get; set; }
        [JsonProperty("hbp")]
        public int? Hbp { get; set; }
        [JsonProperty("hr")]
        public int? Hr { get; set; }
        [JsonProperty("hr9")]
        public double? Hr9 { get; set; }
        [JsonProperty("ibb")]
        public int? Ibb { get; set; }
        [JsonProperty("roe")]
        public int? Roe { get; set; }
        [JsonProperty("s")]
        public int? S { get; set; }
        [JsonProperty("t")]
        public int? T { get; set; }
        /// <summary>
        /// tb is read straight from JSON; nothing here computes it from s, d, t and hr.
        /// </summary>
        [JsonProperty("tb")]
        public int? Tb { get; set; }
    }
}
