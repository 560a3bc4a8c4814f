/*
 * Holds a starting-pitcher statistics block. Every property here also appears in StatisticsOverall
 * under the same JSON key and with the same type, so the same payload fragment binds to either
 * class, and a change to a shared key or type belongs in both. Counts are int? and rates are
 * double?, so an absent or null key stays null instead of reading as zero.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Starters
    {
        [JsonProperty("babip")]
        public double? Babip { get; set; }

        [JsonProperty("bf")]
        public int? Bf { get; set; }

        [JsonProperty("bf_ip")]
        public double? BfIp { get; set; }

        [JsonProperty("bf_start")]
        public double? BfStart { get; set; }

        [JsonProperty("bk")]
        public int? Bk { get; set; }

        /// <summary>
        /// Era uses DoubleWithDefault rather than double?, the same type StatisticsOverall uses for
        /// its era key.
        /// </summary>
        [JsonProperty("era")]
        public DoubleWithDefault Era { get; set; }

        [JsonProperty("games")]
        public Games Games { get; set; }

        [JsonProperty("gbfb")]
        public double? Gbfb { get; set; }

        [JsonProperty("gofo")]
        public double? Gofo { get; set; }

        [JsonProperty("in_play")]
        public InPlay InPlay { get; set; }

        /// <summary>
        /// The ip_1 and ip_2 keys bind to different types: ip_1 to an int?, and ip_2 to a double?,
        /// which can hold a fractional value.
        /// </summary>
        [JsonProperty("ip_1")]
        public int? Ip1 { get; set; }

        [JsonProperty("ip_2")]
        public double? Ip2 { get; set; }

        [JsonProperty("k9")]
        public double? K9 { get; set; }

        [JsonProperty("kbb")]
        public double? Kbb { get; set; }

        [JsonProperty("lob")]
        public int? Lob { get; set; }

        [JsonProperty("oab")]
        public int? Oab { get; set; }

        [JsonProperty("oba")]
        public double? Oba { get; set; }

        [JsonProperty("obp")]
        public double? Obp { get; set; }

        [JsonProperty("onbase")]
        public Onbase Onbase { get; set; }

        [JsonProperty("outcome")]
        public Outcome Outcome { get; set; }

        [JsonProperty("outs")]
        public Outs Outs { get; set; }

        [JsonProperty("pitch_count")]
        public int? PitchCount { get; set; }

        [JsonProperty("pitches")]
        public Pitches Pitches { get; set; }

        [JsonProperty("runs")]
        public Runs Runs { get; set; }

        [JsonProperty("slg")]
        public double? Slg { get; set; }

        [JsonProperty("steal")]
        public Steal Steal { get; set; }        

        [JsonProperty("whip")]
        public double? Whip { get; set; }

        [JsonProperty("wp")]
        public int? Wp { get; set; }
    }
}
