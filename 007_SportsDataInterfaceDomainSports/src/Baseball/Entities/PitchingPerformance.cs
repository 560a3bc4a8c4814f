/*
 * Holds one pitcher's counting stats and derives the usual rate stats from them. A copy
 * constructor deep-copies a single line, and a range constructor sums several lines into one. Outs
 * are the base unit: innings pitched, ERA and WHIP are all worked out from OutsPitched, never from
 * a stored innings value. ERA and WHIP are returned as two-decimal strings, and "--" stands in
 * when no outs have been recorded. Recorded pitches are copied per pitch, so a copied or summed
 * performance shares no RecordedPitch objects with its sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class PitchingPerformance
    {
        public int TotalBallsThrown { get; set; }

        public int TotalStrikesThrown { get; set; }

        public int PitchCount { get; set; }

        public int BaseOnBalls { get; set; } = 0;

        public int IntentionalBaseOnBalls { get; set; } = 0;

        public int StrikeoutsPitched { get; set; }

        public int EarnedRuns { get; set; }

        public int Hits { get; set; }

        public int Runs { get; set; }

        /// <summary>
        /// Uses baseball's display form, where the tenths digit counts extra outs rather than a
        /// decimal fraction.
        /// </summary>
        public double InningsPitched => CalculateInningsPitched();

        public double OutsPitched { get; set; }

        public int AtBatsAgainst { get; set; }

        public int BattersFaced { get; set; }

        public int GroundOuts { get; set; }

        public int FlyOuts { get; set; }

        public int GamesPlayed { get; set; }

        public int Wins { get; set; } = 0;

        public int Losses { get; set; } = 0;

        public int Saves { get; set; } = 0;

        public int SaveOpportunities { get; set; } = 0;

        /// <summary>
        /// Get-only, so the list can only be filled in place. The constructors fill it with new
        /// RecordedPitch copies.
        /// </summary>
        public List<RecordedPitch> RecordedPitches { get; } = new List<RecordedPitch>();

        /// <summary>
        /// For example, 3 hits against 12 at-bats gives 0.25. With no at-bats against, the result
        /// is 0 rather than a division by zero.
        /// </summary>
        public double OpponentAverage => AtBatsAgainst > 0
            ? (double)Hits / AtBatsAgainst
            : 0;

        public string EarnedRunAverage => CalculateEarnedRunAverage();

        public string WalksAndHitsPerInningPitched => CalculateWhip();

        public int Walks => BaseOnBalls;

        public PitchingPerformance() { }

        /// <summary>
        /// Copies every stored counter. InningsPitched, ERA and WHIP follow on their own because
        /// they are computed from OutsPitched. A null clone leaves all values at zero.
        /// </summary>
        public PitchingPerformance(PitchingPerformance clone)
        {
            if (clone == null)
                return;

            TotalBallsThrown = clone.TotalBallsThrown;
            TotalStrikesThrown = clone.TotalStrikesThrown;
            PitchCount = clone.PitchCount;
            BaseOnBalls = clone.BaseOnBalls;
            IntentionalBaseOnBalls = clone.IntentionalBaseOnBalls;
            StrikeoutsPitched = clone.StrikeoutsPitched;
            EarnedRuns = clone.EarnedRuns;
            Hits = clone.Hits;
            Runs = clone.Runs;
            OutsPitched = clone.OutsPitched;
            AtBatsAgainst = clone.AtBatsAgainst;
            BattersFaced = clone.BattersFaced;
            GroundOuts = clone.GroundOuts;
            FlyOuts = clone.FlyOuts;
            GamesPlayed = clone.GamesPlayed;
            Wins = clone.Wins;
            Losses = clone.Losses;
            Saves = clone.Saves;
            SaveOpportunities = clone.SaveOpportunities;

            foreach (var pitch in clone.RecordedPitches)
            {
                RecordedPitches.Add(new RecordedPitch(pitch));
            }
        }

        /// <summary>
        /// Adds up every counter across the range and joins the recorded pitches in range order. A
        /// null or empty range leaves a zeroed performance.
        /// </summary>
        public PitchingPerformance(IEnumerable<PitchingPerformance> range)
        {
            if (range == null || !range.Any())
                return;

            TotalBallsThrown = range.Sum(x => x.TotalBallsThrown);
            TotalStrikesThrown = range.Sum(x => x.TotalStrikesThrown);
            PitchCount = range.Sum(x => x.PitchCount);
            BaseOnBalls = range.Sum(x => x.BaseOnBalls);
            IntentionalBaseOnBalls = range.Sum(x => x.IntentionalBaseOnBalls);
            StrikeoutsPitched = range.Sum(x => x.StrikeoutsPitched);
            EarnedRuns = range.Sum(x => x.EarnedRuns);
            Hits = range.Sum(x => x.Hits);
            Runs = range.Sum(x => x.Runs);
            OutsPitched = range.Sum(x => x.OutsPitched);
            AtBatsAgainst = range.Sum(x => x.AtBatsAgainst);
            BattersFaced = range.Sum(x => x.BattersFaced);
            GroundOuts = range.Sum(x => x.GroundOuts);
            FlyOuts = range.Sum(x => x.FlyOuts);
            GamesPlayed = range.Sum(x => x.GamesPlayed);
            Wins = range.Sum(x => x.Wins);
            Losses = range.Sum(x => x.Losses);
            Saves = range.Sum(x => x.Saves);
            SaveOpportunities = range.Sum(x => x.SaveOpportunities);

            foreach (var performance in range)
            {
                foreach (var pitch in performance.RecordedPitches)
                {
                    RecordedPitches.Add(new RecordedPitch(pitch));
                }
            }
        }

        private double CalculateInningsPitched()
        {
            var inningsPitched = (OutsPitched / 3);
            // For example, 20 outs gives 20/3 ≈ 6.67, floored to 6, plus 20 % 3 = 2 turned into
            // 0.2, so the result is 6.2. The result is a double, so sums such as this can carry
            // tiny floating-point error.
            return Math.Floor(inningsPitched) + (OutsPitched % 3) / 10;
        }

        private string CalculateEarnedRunAverage()
        {
            var inningsPitched = OutsPitched / 3;
            // Scales earned runs to nine innings using true fractional innings. For example, 2
            // earned runs over 18 outs is 9 * 2 / 6 = "3.00". The check on OutsPitched stops a
            // division by zero, and the number is formatted with the current culture's decimal
            // separator.
            return OutsPitched > 0
                ? (9 * EarnedRuns / inningsPitched).ToString("0.00")
                : "--";
        }

        private string CalculateWhip()
        {
            var inningsPitched = OutsPitched / 3;
            // For example, 2 walks and 4 hits over 18 outs (6 innings) gives 6 / 6 = "1.00". Only
            // BaseOnBalls and Hits count; hit batters are not included.
            return OutsPitched > 0
                ? ((BaseOnBalls + Hits) / inningsPitched).ToString("0.00")
                : "--";
        }
    }
}
