/*
 * Records one plate-appearance outcome for a hitter, with the count, outs, inning,
 * runners-in-scoring-position flag and pitcher hand at the time. Performance tallies lists of
 * these into hitting totals. IsPositive sorts outcome types into good and not-good results for the
 * hitter.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class RecordedAtBat
    {
        /// <summary>
        /// Starts as Unknown, which IsPositive treats as not positive.
        /// </summary>
        public AtBatType Type { get; set; } = AtBatType.Unknown;

        public int Index { get; set; } = 0;

        public bool IsOfficial { get; set; } = false;

        public bool IsHit { get; set; } = false;

        public bool IsRisp { get; set; } = false;

        public int Rbi { get; set; } = 0;

        public int Inning { get; set; } = 0;

        public int CountStrikes { get; set; } = 0;

        public int CountBalls { get; set; } = 0;

        public int CountOuts { get; set; } = 0;

        public string PitcherHand { get; set; } = string.Empty;

        public RecordedAtBat() { }

        /// <summary>
        /// Copies each field. The clone must not be null, because it is dereferenced without a
        /// check.
        /// </summary>
        public RecordedAtBat(RecordedAtBat clone)
        {
            Type = clone.Type;
            Index = clone.Index;
            IsOfficial = clone.IsOfficial;
            IsHit = clone.IsHit;
            IsRisp = clone.IsRisp;
            Rbi = clone.Rbi;
            Inning = clone.Inning;
            CountStrikes = clone.CountStrikes;
            CountBalls = clone.CountBalls;
            CountOuts = clone.CountOuts;
            PitcherHand = clone.PitcherHand;
        }

        /// <summary>
        /// Reaching base, advancing on a sacrifice or stealing a base all count as positive. Every
        /// type not listed, including Unknown and outs, returns false. For example, a SacFly is
        /// positive even though the hitter is out.
        /// </summary>
        public bool IsPositive
        {
            get
            {
                switch (Type)
                {
                    case AtBatType.Single:
                    case AtBatType.Double:
                    case AtBatType.Triple:
                    case AtBatType.HomeRun:
                    case AtBatType.Walk:
                    case AtBatType.HitByPitch:
                    case AtBatType.IntentionalWalk:
                    case AtBatType.ReachedOnInterference:
                    case AtBatType.SacBunt:
                    case AtBatType.SacFly:
                    case AtBatType.StolenBase:
                        return true;
                }

                return false;
            }
        }
    }
}
