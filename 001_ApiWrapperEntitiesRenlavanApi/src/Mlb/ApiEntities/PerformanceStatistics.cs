/*
 * Holds a statistics block read from JSON under short keys; counters are nullable ints, rate
 * values such as obp, ops, oba and slg are nullable doubles, and absent keys stay null. Its keys
 * match Opponent's plus value, but it has no base class, so the shared part has to be kept in step
 * with Opponent by hand.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PerformanceStatistics
    {
        [JsonProperty("ab")]
        public int? Ab { get; set; }
        /// <summary>
        /// avg is text, not a number; callers must parse it before any arithmetic with the double
        /// rates.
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
        /// era is the only rate read into DoubleWithDefault rather than a plain double?.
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
        /// ip_1 and ip_2 differ in type, int and double, and are kept as two separate values.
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
        /// <summary>
        /// value is a free string beside the statistics; nothing here derives it from them.
        /// </summary>
        [JsonProperty("value")]
        public string Value { get; set; }
        [JsonProperty("win")]
        public int? Win { get; set; }
    }
}
