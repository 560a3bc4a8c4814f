/*
 * Renders a pitcher's statistics from Performance.Pitching as text tokens keyed by short codes.
 * Most members call ToString on the value and fall back to an empty string when the performance or
 * its pitching data is null. Innings pitched, opponent average and first-pitch strikes are
 * formatted or computed in their own way, and they differ in what they return for missing data.
 */
using System;
using System.Linq;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class PitchingPerformanceTokenizer : PerformanceTokenizer
    {
        public PitchingPerformanceTokenizer(Performance performance) : base(performance)
        {
        }

        [TokenValue("balls")]
        public string TotalBallsThrown => Performance?.Pitching?.TotalBallsThrown.ToString() ?? "";

        [TokenValue("strikes")]
        public string TotalStrikesThrown => Performance?.Pitching?.TotalStrikesThrown.ToString() ?? "";

        [TokenValue("totalpitches")]
        public string PitchCount => Performance?.Pitching?.PitchCount.ToString() ?? "";

        [TokenValue("bb")]
        public string BaseOnBalls => Performance?.Pitching?.BaseOnBalls.ToString() ?? "";

        [TokenValue("ibb")]
        public string IntentionalBaseOnBalls => Performance?.Pitching?.IntentionalBaseOnBalls.ToString() ?? "";

        [TokenValue("k")]
        public string StrikeoutsPitched => Performance?.Pitching?.StrikeoutsPitched.ToString() ?? "";

        [TokenValue("er")]
        public string EarnedRuns => Performance?.Pitching?.EarnedRuns.ToString() ?? "";

        [TokenValue("h")]
        public string Hits => Performance?.Pitching?.Hits.ToString() ?? "";

        [TokenValue("r")]
        public string Runs => Performance?.Pitching?.Runs.ToString() ?? "";

        [TokenValue("ip")]
        public string InningsPitched
        {
            get
            {
                // The type pattern matches only a non-null double, so missing pitching data gives
                // the base's invalid-path value rather than the empty string the other tokens use;
                // the display format is left to BaseballFormattingManager.
                if (Performance?.Pitching?.InningsPitched is double inningsPitched)
                {
                    return BaseballFormattingManager.Instance.FormatInningsPitched(inningsPitched);
                }
                return InvalidPathValue;
            }
        }

        [TokenValue("outs")]
        public string OutsPitched => Performance?.Pitching?.OutsPitched.ToString() ?? "";

        [TokenValue("ab")]
        public string AtBatsAgainst => Performance?.Pitching?.AtBatsAgainst.ToString() ?? "";

        [TokenValue("bf")]
        public string BattersFaced => Performance?.Pitching?.BattersFaced.ToString() ?? "";

        [TokenValue("go")]
        public string GroundOuts => Performance?.Pitching?.GroundOuts.ToString() ?? "";

        [TokenValue("fo")]
        public string FlyOuts => Performance?.Pitching?.FlyOuts.ToString() ?? "";

        [TokenValue("gp")]
        public string GamesPlayed => Performance?.Pitching?.GamesPlayed.ToString() ?? "";

        [TokenValue("w")]
        public string Wins => Performance?.Pitching?.Wins.ToString() ?? "";

        [TokenValue("l")]
        public string Losses => Performance?.Pitching?.Losses.ToString() ?? "";

        [TokenValue("sv")]
        public string Saves => Performance?.Pitching?.Saves.ToString() ?? "";

        [TokenValue("svo")]
        public string SaveOpportunities => Performance?.Pitching?.SaveOpportunities.ToString() ?? "";

        /// <summary>
        /// The "#.000" format drops the leading zero and rounds to three places: 0.2456 becomes
        /// ".246" and 0 becomes ".000".
        /// </summary>
        [TokenValue("oavg")]
        public string OpponentAverage => Performance?.Pitching?.OpponentAverage.ToString("#.000") ?? "";

        /// <summary>
        /// Already a string, so it is passed through without formatting.
        /// </summary>
        [TokenValue("era")]
        public string EarnedRunAverage => Performance?.Pitching?.EarnedRunAverage ?? "";

        [TokenValue("whip")]
        public string WalksAndHitsPerInningPitched => Performance?.Pitching?.WalksAndHitsPerInningPitched.ToString() ?? "";

        [TokenValue("walks")]
        public string Walks => Performance?.Pitching?.Walks.ToString() ?? "";

        /// <summary>
        /// Counts recorded pitches that are strikes and have AtBatSequence 1; e.g. three recorded
        /// pitches with AtBatSequence 1, of which two are strikes, give "2". Returns "0" rather
        /// than an empty string when pitching data is missing.
        /// </summary>
        [TokenValue("fps")]
        public string FirstPitchStrikes
        {
            get
            {
                if (Performance?.Pitching == null) return "0";
                return Performance.Pitching.RecordedPitches.Where(x => x.IsStrike && x.AtBatSequence == 1).Count().ToString();
            }
        }
    }
}
