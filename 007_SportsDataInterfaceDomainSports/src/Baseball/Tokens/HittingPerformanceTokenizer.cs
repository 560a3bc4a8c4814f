/*
 * Turns a player's hitting record into one string token per statistic. Doubles and triples are
 * reachable under two names each: "2b"/"d" and "3b"/"t". Counting stats go through string
 * interpolation, so a missing Performance or Hitting renders as an empty string rather than null.
 * Rate stats (avg, obp, slg, ops) use the "#.000" format and fall back to "" through ??.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class HittingPerformanceTokenizer : PerformanceTokenizer
    {
        public HittingPerformanceTokenizer(Performance performance) : base(performance)
        {
        }

        [TokenValue("gp")]
        public string GamesPlayed => $"{Performance?.Hitting?.GamesPlayed}";

        /// <summary>
        /// "#.000" drops the leading zero and keeps three decimals: 0.275 gives ".275", 1.05 gives
        /// "1.050", and 0 gives ".000". The decimal separator follows the current culture.
        /// </summary>
        [TokenValue("avg")]
        public string Average => Performance?.Hitting?.Average.ToString("#.000") ?? "";

        [TokenValue("pa")]
        public string PlateAppearances => $"{Performance?.Hitting?.PlateAppearances}";

        [TokenValue("ab")]
        public string AtBats => $"{Performance?.Hitting?.AtBats}";

        [TokenValue("h")]
        public string HitsMade => $"{Performance?.Hitting?.HitsMade}";

        [TokenValue("hr")]
        public string HomeRuns => $"{Performance?.Hitting?.HomeRuns}";

        [TokenValue("rbi")]
        public string RunsBattedIn => $"{Performance?.Hitting?.RunsBattedIn}";

        [TokenValue("r")]
        public string Runs => $"{Performance?.Hitting?.Runs}";

        [TokenValue("sb")]
        public string StolenBases => $"{Performance?.Hitting?.StolenBases}";

        [TokenValue("bb")]
        public string BaseOnBalls => $"{Performance?.Hitting?.BaseOnBalls}";

        [TokenValue("ibb")]
        public string IntentionalBaseOnBalls => $"{Performance?.Hitting?.IntentionalBaseOnBalls}";

        [TokenValue("k")]
        public string Strikeouts => $"{Performance?.Hitting?.Strikeouts}";

        [TokenValue("hbp")]
        public string HitByPitch => $"{Performance?.Hitting?.HitByPitch}";

        [TokenValue("sf")]
        public string SacrificeFlies => $"{Performance?.Hitting?.SacrificeFlies}";

        [TokenValue("sh")]
        public string SacrificeHits => $"{Performance?.Hitting?.SacrificeHits}";

        [TokenValue("tb")]
        public string TotalBases => $"{Performance?.Hitting?.TotalBases}";

        [TokenValue("2b")]
        public string Doubles => $"{Performance?.Hitting?.Doubles}";

        [TokenValue("3b")]
        public string Triples => $"{Performance?.Hitting?.Triples}";

        /// <summary>
        /// This is an alias of "2b" that reads the same Doubles value, and "t" below mirrors "3b"
        /// in the same way.
        /// </summary>
        [TokenValue("d")]
        public string DoublesD => $"{Performance?.Hitting?.Doubles}";

        [TokenValue("t")]
        public string TriplesT => $"{Performance?.Hitting?.Triples}";

        [TokenValue("gidp")]
        public string GroundIntoDoublePlays => $"{Performance?.Hitting?.GroundIntoDoublePlays}";

        [TokenValue("obp")]
        public string OnBasePercentage => Performance?.Hitting?.OnBasePercentage.ToString("#.000") ?? "";

        [TokenValue("slg")]
        public string SluggingPercentage => Performance?.Hitting?.SluggingPercentage.ToString("#.000") ?? "";

        /// <summary>
        /// This uses the same three-decimal format as the other rate stats, so an OPS of 0.9
        /// renders as ".900".
        /// </summary>
        [TokenValue("ops")]
        public string OnBasePlusSlugging => Performance?.Hitting?.OnBasePlusSlugging.ToString("#.000") ?? "";

        [TokenValue("xbh")]
        public string ExtraBaseHits => $"{Performance?.Hitting?.ExtraBaseHits}";
    }
}
