/*
 * Holds a line-score cell of runs, hits, errors and left-on-base, either for one inning or as a
 * total. Runs, hits, errors and the inning number are nullable, so a missing value can differ from
 * a real zero; LeftOnBase is a plain int.
 */
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class Score
    {
        public Score() { }

        /// <summary>
        /// Sums the given innings; innings with no value are skipped, as in Team.UpdateTotals.
        /// </summary>
        public Score(IEnumerable<Score> innings)
        {
            // For example, inning runs of 2, null and 1 sum to 3. InningNumber is left null on a
            // total.
            Runs = innings.Sum(x => x.Runs ?? 0);
            Hits = innings.Sum(x => x.Hits ?? 0);
            Errors = innings.Sum(x => x.Errors ?? 0);
            LeftOnBase = innings.Sum(x => x.LeftOnBase);
        }

        /// <summary>
        /// A null clone leaves every value null or zero.
        /// </summary>
        public Score(Score clone)
        {
            if (clone == null)
                return;

            Runs = clone.Runs;
            Hits = clone.Hits;
            Errors = clone.Errors;
            LeftOnBase = clone.LeftOnBase;
            InningNumber = clone.InningNumber;
        }

        public int? Runs { get; set; }

        public int? Hits { get; set; }

        public int? Errors { get; set; }

        public int LeftOnBase { get; set; }

        public int? InningNumber { get; set; }
    }
}
