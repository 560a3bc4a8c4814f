/*
 * Maps one flat block of per-season counters and ratios from JSON, mixing int? counts, double?
 * rates, string values and nested objects. Its keys overlap other entities with identical types:
 * sixteen keys of Position, and the gbfb, in_play, onbase, outcome and outs keys of PitchType, so
 * the same JSON fragment binds to either. Every value-type property is nullable and every
 * reference property defaults to null, so a partial payload leaves the unsent fields null rather
 * than zero.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Seasontd
    {
        [JsonProperty("a")]
        public int? A { get; set; }

        [JsonProperty("ab")]
        public int? Ab { get; set; }

        [JsonProperty("abhr")]
        public double? Abhr { get; set; }

        [JsonProperty("abk")]
        public double? Abk { get; set; }

        [JsonProperty("ab_risp")]
        public int? AbRisp { get; set; }

        [JsonProperty("ap")]
        public int? Ap { get; set; }

        [JsonProperty("assists")]
        public Assists Assists { get; set; }

        /// <summary>
        /// avg is bound as a string while obp, slg and ops below are double?, so avg arrives
        /// unparsed and callers must convert it before doing arithmetic.
        /// </summary>
        [JsonProperty("avg")]
        public string Avg { get; set; }

        [JsonProperty("babip")]
        public double? Babip { get; set; }

        [JsonProperty("bbk")]
        public double? Bbk { get; set; }

        [JsonProperty("bbpa")]
        public double? Bbpa { get; set; }

        [JsonProperty("bf")]
        public int? Bf { get; set; }

        [JsonProperty("bf_ip")]
        public double? BfIp { get; set; }

        [JsonProperty("bip")]
        public int? Bip { get; set; }

        [JsonProperty("bk")]
        public int? Bk { get; set; }

        [JsonProperty("c_wp")]
        public int? CWp { get; set; }

        [JsonProperty("dp")]
        public int? Dp { get; set; }

        /// <summary>
        /// Uses DoubleWithDefault, matching Player, rather than double? like the other rates.
        /// </summary>
        [JsonProperty("era")]
        public DoubleWithDefault Era { get; set; }

        /// <summary>
        /// error and errors are separate keys: a plain count and the nested Error object.
        /// </summary>
        [JsonProperty("error")]
        public int? Error { get; set; }

        [JsonProperty("errors")]
        public Error Errors { get; set; }

        [JsonProperty("flyball")]
        public int? Flyball { get; set; }

        [JsonProperty("fpct")]
        public double? Fpct { get; set; }

        [JsonProperty("games")]
        public Games Games { get; set; }

        [JsonProperty("gbfb")]
        public double? Gbfb { get; set; }

        [JsonProperty("gofo")]
        public double? Gofo { get; set; }

        [JsonProperty("groundball")]
        public int? Groundball { get; set; }

        [JsonProperty("hit_risp")]
        public int? HitRisp { get; set; }

        /// <summary>
        /// Both inn and ip come split into _1 and _2 keys, an int? half and a double? half; the two
        /// parts are stored separately and never combined here.
        /// </summary>
        [JsonProperty("inn_1")]
        public int? Inn1 { get; set; }

        [JsonProperty("inn_2")]
        public double? Inn2 { get; set; }

        [JsonProperty("in_play")]
        public InPlay InPlay { get; set; }

        [JsonProperty("ip_1")]
        public int? Ip1 { get; set; }

        [JsonProperty("ip_2")]
        public double? Ip2 { get; set; }

        [JsonProperty("iso")]
        public double? Iso { get; set; }

        [JsonProperty("k9")]
        public double? K9 { get; set; }

        [JsonProperty("kbb")]
        public double? Kbb { get; set; }

        [JsonProperty("linedrive")]
        public int? Linedrive { get; set; }

        [JsonProperty("lob")]
        public int? Lob { get; set; }

        [JsonProperty("lob_risp_2out")]
        public int? LobRisp2out { get; set; }

        [JsonProperty("oab")]
        public int? Oab { get; set; }

        [JsonProperty("oba")]
        public double? Oba { get; set; }

        [JsonProperty("obp")]
        public double? Obp { get; set; }

        [JsonProperty("onbase")]
        public Onbase Onbase { get; set; }

        [JsonProperty("ops")]
        public double? Ops { get; set; }

        [JsonProperty("outcome")]
        public Outcome Outcome { get; set; }

        [JsonProperty("outs")]
        public Outs Outs { get; set; }

        [JsonProperty("pb")]
        public int? Pb { get; set; }

        /// <summary>
        /// A single count, separate from the count key inside the nested pitches object.
        /// </summary>
        [JsonProperty("pitch_count")]
        public int? PitchCount { get; set; }

        /// <summary>
        /// Nested Pitches block with its own totals and per_* rates; null when the key is missing.
        /// </summary>
        [JsonProperty("pitches")]
        public Pitches Pitches { get; set; }

        [JsonProperty("po")]
        public int? Po { get; set; }

        [JsonProperty("popup")]
        public int? Popup { get; set; }

        [JsonProperty("rbi")]
        public int? Rbi { get; set; }

        [JsonProperty("rbi_2out")]
        public int? Rbi2out { get; set; }

        [JsonProperty("rf")]
        public double? Rf { get; set; }

        /// <summary>
        /// Binds the nested Runs object, not a count; the run total sits in Runs.Total.
        /// </summary>
        [JsonProperty("runs")]
        public Runs Runs { get; set; }

        [JsonProperty("seca")]
        public double? Seca { get; set; }

        [JsonProperty("slg")]
        public double? Slg { get; set; }

        [JsonProperty("steal")]
        public Steal Steal { get; set; }

        [JsonProperty("tc")]
        public int? Tc { get; set; }

        [JsonProperty("team_lob")]
        public int? TeamLob { get; set; }

        [JsonProperty("tp")]
        public int? Tp { get; set; }

        /// <summary>
        /// Typed double? here, but Player binds the same whip key as a string.
        /// </summary>
        [JsonProperty("whip")]
        public double? Whip { get; set; }

        [JsonProperty("wp")]
        public int? Wp { get; set; }

        [JsonProperty("xbh")]
        public int? Xbh { get; set; }
    }
}
