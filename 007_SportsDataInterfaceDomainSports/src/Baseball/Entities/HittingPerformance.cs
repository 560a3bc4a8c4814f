/*
 * Holds one hitter's counting stats and derives rate stats from them on demand, so the rates
 * always match the current counts. The counts and recorded at-bats can be copied from another
 * instance, or the counts summed from a set of instances into a combined line. The rates return
 * 0.0 when there are no at-bats instead of dividing by zero.
 */
using System.Collections.Generic;
using System.Linq;

// ReSharper disable CheckNamespace

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class HittingPerformance
    {
        #region Public Properties

        /// <summary>
        /// Get-only list, so it is never null; the copy constructor fills it with new RecordedAtBat
        /// objects.
        /// </summary>
        public List<RecordedAtBat> RecordedAtBats { get; } = new List<RecordedAtBat>();

        public int PlateAppearances { get; set; }
        public int AtBats { get; set; }
        public int HitsMade { get; set; }
        public int HomeRuns { get; set; }
        public int RunsBattedIn { get; set; }
        public int Runs { get; set; }
        public int StolenBases { get; set; }
        public int BaseOnBalls { get; set; }
        public int IntentionalBaseOnBalls { get; set; }
        public int Strikeouts { get; set; }
        public int HitByPitch { get; set; }
        public int SacrificeFlies { get; set; }
        public int SacrificeHits { get; set; }
        public int Doubles { get; set; }
        public int Triples { get; set; }
        public int GroundIntoDoublePlays { get; set; }
        public int GamesPlayed { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Example: 10 hits in 40 at-bats gives 0.250.
        /// </summary>
        public double Average => AtBats > 0 ? (double)HitsMade / AtBats : 0.0;

        /// <summary>
        /// Example: 10 hits, 5 walks, 1 hit-by-pitch, 40 at-bats and 2 sacrifice flies gives 16 /
        /// 48 = 0.333; the guard tests only AtBats, so a batter with walks but no at-bats reports
        /// 0.0.
        /// </summary>
        public double OnBasePercentage => 
            AtBats > 0 
                ? (double)(HitsMade + BaseOnBalls + HitByPitch) / (AtBats + BaseOnBalls + HitByPitch + SacrificeFlies) 
                : 0.0;

        /// <summary>
        /// Example: 17 total bases in 40 at-bats gives 0.425.
        /// </summary>
        public double SluggingPercentage => AtBats > 0 ? (double)TotalBases / AtBats : 0.0;

        public double OnBasePlusSlugging => OnBasePercentage + SluggingPercentage;

        public int ExtraBaseHits => HomeRuns + Doubles + Triples;

        /// <summary>
        /// Relies on HitsMade including all extra-base hits; if doubles, triples and homers exceed
        /// hits the result goes negative.
        /// </summary>
        public int Singles => HitsMade - (Doubles + Triples + HomeRuns);

        /// <summary>
        /// Example: 10 hits with 2 doubles, 1 triple and 1 homer leaves 6 singles, so 6 + 4 + 3 + 4
        /// = 17 bases.
        /// </summary>
        public int TotalBases => Singles + Doubles * 2 + Triples * 3 + HomeRuns * 4;

        #endregion

        #region Constructors

        public HittingPerformance()
        {
        }

        /// <summary>
        /// A null source leaves every count at 0 and the at-bat list empty.
        /// </summary>
        public HittingPerformance(HittingPerformance clone)
        {
            if (clone == null)
                return;
            
            PlateAppearances = clone.PlateAppearances;
            AtBats = clone.AtBats;
            HitsMade = clone.HitsMade;
            HomeRuns = clone.HomeRuns;
            RunsBattedIn = clone.RunsBattedIn;
            Runs = clone.Runs;
            StolenBases = clone.StolenBases;
            BaseOnBalls = clone.BaseOnBalls;
            IntentionalBaseOnBalls = clone.IntentionalBaseOnBalls;
            Strikeouts = clone.Strikeouts;
            HitByPitch = clone.HitByPitch;
            SacrificeFlies = clone.SacrificeFlies;
            SacrificeHits = clone.SacrificeHits;
            Doubles = clone.Doubles;
            Triples = clone.Triples;
            GroundIntoDoublePlays = clone.GroundIntoDoublePlays;
            GamesPlayed = clone.GamesPlayed;
            // Each at-bat is rebuilt through its own copy constructor, so the new list does not
            // share RecordedAtBat objects with the source.
            foreach (var recordedAtBat in clone.RecordedAtBats)
            {
                RecordedAtBats.Add(new RecordedAtBat(recordedAtBat));
            }
        }

        /// <summary>
        /// Sums every count across the sequence, such as one performance per game; RecordedAtBats
        /// is not merged, so the combined object has an empty list.
        /// </summary>
        public HittingPerformance(IEnumerable<HittingPerformance> range)
        {
            // A null or empty sequence leaves all counts at 0; each Sum enumerates the sequence
            // again, so a lazy query re-runs once per statistic, and a null element throws.
            if (range == null || !range.Any()) return;
            PlateAppearances = range.Sum(x => x.PlateAppearances);
            AtBats = range.Sum(x => x.AtBats);
            HitsMade = range.Sum(x => x.HitsMade);
            HomeRuns = range.Sum(x => x.HomeRuns);
            RunsBattedIn = range.Sum(x => x.RunsBattedIn);
            Runs = range.Sum(x => x.Runs);
            StolenBases = range.Sum(x => x.StolenBases);
            BaseOnBalls = range.Sum(x => x.BaseOnBalls);
            IntentionalBaseOnBalls = range.Sum(x => x.IntentionalBaseOnBalls);
            Strikeouts = range.Sum(x => x.Strikeouts);
            HitByPitch = range.Sum(x => x.HitByPitch);
            SacrificeFlies = range.Sum(x => x.SacrificeFlies);
            SacrificeHits = range.Sum(x => x.SacrificeHits);
            Doubles = range.Sum(x => x.Doubles);
            Triples = range.Sum(x => x.Triples);
            GroundIntoDoublePlays = range.Sum(x => x.GroundIntoDoublePlays);
            GamesPlayed = range.Sum(x => x.GamesPlayed);
        }

        #endregion
    }
}
