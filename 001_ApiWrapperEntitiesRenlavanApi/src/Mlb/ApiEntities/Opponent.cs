/*
 * Adds a statistics block to the common team entity, read from JSON under short keys. Counters are
 * nullable ints, rate values such as obp, ops, oba and slg are nullable doubles, and missing keys
 * stay null. PerformanceStatistics declares these same keys and types plus value but derives from
 * neither this class nor TeamCommon, so edits here must be repeated there by hand.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Opponent : TeamCommon
    {
        [JsonProperty("ab")]
        public int? Ab { get; set; }
        /// <summary>
        /// avg is read as text rather than a number, so it cannot be compared with obp or slg
        /// without parsing it first.
        /// </summary>
        [JsonProperty("avg")]
        public string Avg { get; set; }
        [JsonProperty("bb")]
        public int? Bb { get; set; }
        [JsonProperty("complete")]
        public int? Complete { get; set; }
        [JsonProperty("cs")]
        public int? Cs { get; set; }
        [JsonProperty("d")]
        public int? D { get; set; }
        [JsonProperty("er")]
        public int? Er { get; set; }
        /// <summary>
        /// era uses DoubleWithDefault instead of double?, unlike the other rate fields.
        /// </summary>
        [JsonProperty("era")]
        public DoubleWithDefault Era { get; set; }
        [JsonProperty("h")]
        public int? H { get; set; }
        [JsonProperty("hbp")]
        public int? Hbp { get; set; }
        [JsonProperty("hr")]
        public int? Hr { get; set; }
        [JsonProperty("ibb")]
        public int? Ibb { get; set; }
        /// <summary>
        /// ip_1 is an int and ip_2 a double; they are separate keys and nothing here combines them.
        /// </summary>
        [JsonProperty("ip_1")]
        public int? Ip1 { get; set; }
        [JsonProperty("ip_2")]
        public double? Ip2 { get; set; }
        [JsonProperty("ktotal")]
        public int? Ktotal { get; set; }
        [JsonProperty("loss")]
        public int? Loss { get; set; }
        [JsonProperty("oba")]
        public double? Oba { get; set; }
        [JsonProperty("obp")]
        public double? Obp { get; set; }
        [JsonProperty("ops")]
        public double? Ops { get; set; }
        [JsonProperty("play")]
        public int? Play { get; set; }
        [JsonProperty("rbi")]
        public int? Rbi { get; set; }
        [JsonProperty("runs")]
        public int? Runs { get; set; }
        [JsonProperty("s")]
        public int? S { get; set; }
        [JsonProperty("save")]
        public int? Save { get; set; }
        [JsonProperty("sb")]
        public int? Sb { get; set; }
        [JsonProperty("slg")]
        public double? Slg { get; set; }
        [JsonProperty("start")]
        public int? Start { get; set; }
        [JsonProperty("svo")]
        public int? Svo { get; set; }
        [JsonProperty("t")]
        public int? T { get; set; }
        [JsonProperty("team_loss")]
        public int? TeamLoss { get; set; }
        [JsonProperty("team_win")]
        public int? TeamWin { get; set; }
        [JsonProperty("win")]
        public int? Win { get; set; }
    }
}
