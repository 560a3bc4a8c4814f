/*
 * Holds one pitch as reported by a data source: who threw it, who faced it, raw text codes for its
 * kind and result, and its speed. Outcome turns the raw OutcomeId into a PitchResult through the
 * shared code table in PitchResultDictionary.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class PitchEvent
    {
        public PitchEvent() { }

        /// <summary>
        /// Copies every stored field one by one. The clone argument must not be null, because it is
        /// dereferenced without a check.
        /// </summary>
        public PitchEvent(PitchEvent clone)
        {
            Sequence = clone.Sequence;
            PitcherPlayerId = clone.PitcherPlayerId;
            PitchDescription = clone.PitchDescription;
            PitchCode = clone.PitchCode;
            PitchSpeed = clone.PitchSpeed;
            HitterPlayerId = clone.HitterPlayerId;
            HitTrajectory = clone.HitTrajectory;
            OutcomeId = clone.OutcomeId;
            PitchType = clone.PitchType;
        }

        public int Sequence { get; set; }

        public string PitcherPlayerId { get; set; }

        public string PitchDescription { get; set; }

        public string PitchCode { get; set; }

        public double PitchSpeed { get; set; }

        public string HitterPlayerId { get; set; }

        public string HitTrajectory { get; set; }

        public string OutcomeId { get; set; }

        public string PitchType { get; set; }

        /// <summary>
        /// A null OutcomeId is swapped for an empty key so the dictionary lookup does not throw.
        /// Any code the table lacks, including different letter case under the default comparer,
        /// gives PitchResult.Unknown.
        /// </summary>
        public PitchResult Outcome => PitchResultDictionary.PitchResults.TryGetValue(OutcomeId ?? "", out var result)
            ? result
            : PitchResult.Unknown;
    }
}
