/*
 * Defines the statistics tree. Statistics splits into hitting, pitching, pitch-metric and fielding
 * sections. The hitting and fielding sections each carry an overall block of type
 * StatisticsOverall plus a seasontd entry. StatisticsOverall is one wide record used for both of
 * those overall blocks, so whichever keys a section does not send stay null. Newtonsoft binds each
 * property to its attribute's key, leaves absent or null keys null, and skips keys that have no
 * matching property.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Each section property stays null when its key is absent, so a payload that sends only
    /// hitting leaves Pitching, PitchMetrics and StatisticsFielding null.
    /// </summary>
    public class Statistics
    {
        [JsonProperty("hitting")]
        public StatisticsHitting Hitting { get; set; }

        [JsonProperty("pitching")]
        public Pitching Pitching { get; set; }

        [JsonProperty("pitch_metrics")]
        public PitchMetrics PitchMetrics { get; set; }

        /// <summary>
        /// The property name differs from its JSON key, fielding, so code that reads the fielding
        /// section must use StatisticsFielding.
        /// </summary>
        [JsonProperty("fielding")]
        public StatisticsFielding StatisticsFielding { get; set; }
    }

    public class StatisticsFielding
    {
        [JsonProperty("overall")]
        public StatisticsOverall Overall { get; set; }

        /// <summary>
        /// Positions is a list and stays null, not empty, when its key is missing.
        /// </summary>
        [JsonProperty("positions")]
        public List<Position> Positions { get; set; }

        [JsonProperty("seasontd")]
        public Seasontd Seasontd { get; set; }

    }

    public class StatisticsHitting
    {
        [JsonProperty("overall")]
        public StatisticsOverall Overall { get; set; }

        [JsonProperty("seasontd")]
        public Seasontd Seasontd { get; set; }

    }

    /// <summary>
    /// Several properties, such as Games, Onbase, Outs, Pitches, Runs, Steal and Swings, are nested
    /// objects rather than numbers, so each one must be checked for null before reading inside it.
    /// </summary>
    public class StatisticsOverall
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
        /// Avg is bound as a string while the other rates here are double?, so it must be parsed
        /// before any arithmetic; it is read exactly as the feed formats it.
        /// </summary>
        [JsonProperty("avg")]
        public string Avg { get; set; }

        [JsonProperty("avg_speed")]
        public double? AvgSpeed { get; set; }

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

        [JsonProperty("bf_start")]
        public double? BfStart { get; set; }

        [JsonProperty("bip")]
        public int? Bip { get; set; }

        [JsonProperty("bk")]
        public int? Bk { get; set; }

        [JsonProperty("brwar")]
        public double? Brwar { get; set; }

        [JsonProperty("bwar")]
        public double? Bwar { get; set; }

        /// <summary>
        /// Count here is a plain int?, unlike the Count object on StolenBase.
        /// </summary>
        [JsonProperty("count")]
        public int? Count { get; set; }

        [JsonProperty("c_wp")]
        public int? CWp { get; set; }

        [JsonProperty("dp")]
        public int? Dp { get; set; }

        /// <summary>
        /// Era is DoubleWithDefault, the same type used in Starters, rather than double?.
        /// </summary>
        [JsonProperty("era")]
        public DoubleWithDefault Era { get; set; }

        [JsonProperty("era_minus")]
        public double? EraMinus { get; set; }

        /// <summary>
        /// Two separate keys bind here: error to an int? count and errors to an Error object, and
        /// neither property is derived from the other.
        /// </summary>
        [JsonProperty("error")]
        public int? Error { get; set; }

        [JsonProperty("errors")]
        public Error Errors { get; set; }

        [JsonProperty("fip")]
        public double? Fip { get; set; }

        [JsonProperty("flyball")]
        public int? Flyball { get; set; }

        [JsonProperty("fpct")]
        public double? Fpct { get; set; }

        [JsonProperty("fwar")]
        public double? Fwar { get; set; }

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
        /// Like ip_1 and ip_2 below, inn_1 and inn_2 differ in type: the first binds to an int? and
        /// the second to a double?.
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

        [JsonProperty("max_speed")]
        public double? MaxSpeed { get; set; }

        [JsonProperty("min_speed")]
        public double? MinSpeed { get; set; }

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
        /// PitchCount is a flat int? while Pitches holds a nested object, and the two are filled
        /// independently from their own keys.
        /// </summary>
        [JsonProperty("pitch_count")]
        public int? PitchCount { get; set; }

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

        [JsonProperty("runs")]
        public Runs Runs { get; set; }

        [JsonProperty("seca")]
        public double? Seca { get; set; }

        [JsonProperty("slg")]
        public double? Slg { get; set; }

        /// <summary>
        /// Steal reuses the same class that Starters binds for its steal key.
        /// </summary>
        [JsonProperty("steal")]
        public Steal Steal { get; set; }

        /// <summary>
        /// Swings binds to the Swings class, whose rates are double? and whose total is an int?.
        /// </summary>
        [JsonProperty("swings")]
        public Swings Swings { get; set; }

        [JsonProperty("tc")]
        public int? Tc { get; set; }

        [JsonProperty("team_lob")]
        public int? TeamLob { get; set; }

        [JsonProperty("tp")]
        public int? Tp { get; set; }

        [JsonProperty("war")]
        public double? War { get; set; }

        [JsonProperty("wgdp")]
        public double? Wgdp { get; set; }

        [JsonProperty("whip")]
        public double? Whip { get; set; }

        [JsonProperty("woba")]
        public double? Woba { get; set; }

        [JsonProperty("wp")]
        public int? Wp { get; set; }

        [JsonProperty("wraa")]
        public double? Wraa { get; set; }

        [JsonProperty("xbh")]
        public int? Xbh { get; set; }

        [JsonProperty("xfip")]
        public double? Xfip { get; set; }
    }
}
