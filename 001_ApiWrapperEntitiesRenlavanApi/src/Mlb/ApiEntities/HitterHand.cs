/*
 * Holds a set of batting counters bound from JSON, with Value kept as a string. Count fields are
 * nullable ints and Oba, Obp, Ops and Slg are nullable doubles, so an absent key is null rather
 * than 0.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class HitterHand
    {
        [JsonProperty("bb")]
        public int? Bb { get; set; }

        [JsonProperty("bf")]
        public int? Bf { get; set; }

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

        /// <summary>
        /// These rates are double?, so a fractional value such as 0.333 is kept. Comparing one to
        /// null with &lt; or &gt; yields false rather than throwing.
        /// </summary>
        [JsonProperty("oba")]
        public double? Oba { get; set; }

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

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
