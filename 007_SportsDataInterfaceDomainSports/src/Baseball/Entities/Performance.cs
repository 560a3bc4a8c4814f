/*
 * Holds one player's baseball statistics as a pitching half and a hitting half, built in one of
 * four ways: empty, as a deep copy of another Performance, as the sum of several Performances, or
 * by tallying hitting counters from a list of recorded at-bats. The copy and sum constructors hand
 * each half to the matching PitchingPerformance or HittingPerformance constructor. The at-bat
 * constructor only fills the Hitting half, so its Pitching half stays a fresh empty
 * PitchingPerformance.
 */
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class Performance
    {
        /// <summary>
        /// Both halves start non-null, so callers can read counters without null checks even on an
        /// empty Performance.
        /// </summary>
        public PitchingPerformance Pitching { get; set; } = new PitchingPerformance();

        public HittingPerformance Hitting { get; set; } = new HittingPerformance();

        public Performance() { }

        public Performance(Performance clone)
        {
            // A null source leaves both halves at their empty defaults instead of throwing.
            if (clone == null)
                return;

            Pitching = new PitchingPerformance(clone.Pitching);
            Hitting = new HittingPerformance(clone.Hitting);
        }

        /// <summary>
        /// The range is enumerated more than once (Any plus one Select per half), so a lazy source
        /// is run again for each pass.
        /// </summary>
        public Performance(IEnumerable<Performance> range)
        {
            // A null or empty range keeps the default empty halves.
            if (range == null || !range.Any())
                return;

            Pitching = new PitchingPerformance(range.Select(x => x.Pitching));
            Hitting = new HittingPerformance(range.Select(x => x.Hitting));
        }

        public Performance(IEnumerable<RecordedAtBat> atBats)
        {
            // Each at-bat adds exactly one plate appearance, while AtBats counts only at-bats
            // flagged official. For example, a walk, a single and a strikeout give 3 plate
            // appearances and 2 at-bats.
            foreach (var atBat in atBats)
            {
                Hitting.PlateAppearances++;
                Hitting.AtBats += atBat.IsOfficial ? 1 : 0;
                Hitting.HitsMade += atBat.IsHit ? 1 : 0;
                Hitting.RunsBattedIn += atBat.Rbi;

                // Singles have no case here, so they show up only through HitsMade. Types without
                // a case add nothing beyond the four counters above.
                switch (atBat.Type)
                {
                    case AtBatType.HomeRun:
                        Hitting.HomeRuns++;
                        break;
                    case AtBatType.Triple:
                        Hitting.Triples++;
                        break;
                    case AtBatType.Double:
                        Hitting.Doubles++;
                        break;

                    case AtBatType.Walk:
                        Hitting.BaseOnBalls++;
                        break;
                    // An intentional walk raises both BaseOnBalls and IntentionalBaseOnBalls, so
                    // BaseOnBalls is the total of all walks.
                    case AtBatType.IntentionalWalk:
                        Hitting.BaseOnBalls++;
                        Hitting.IntentionalBaseOnBalls++;
                        break;

                    case AtBatType.Strikeout:
                        Hitting.Strikeouts++;
                        break;

                    case AtBatType.HitByPitch:
                        Hitting.HitByPitch++;
                        break;

                    case AtBatType.SacBunt:
                        Hitting.SacrificeHits++;
                        break;
                    case AtBatType.SacFly:
                        Hitting.SacrificeFlies++;
                        break;

                    case AtBatType.StolenBase:
                        Hitting.StolenBases++;
                        break;
                }
            }
        }
    }
}
