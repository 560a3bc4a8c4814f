/*
 * Holds one pitch thrown in a game: its place in the game, the inning and the at-bat, whether it
 * was a strike, its type and its speed. PitchingPerformance keeps lists of these.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class RecordedPitch
    {
        public int Inning { get; set; } = 0;

        public int Index { get; set; } = 0;

        public int InningSequence { get; set; } = 0;

        public int AtBatSequence { get; set; } = 0;

        public bool IsStrike { get; set; } = false;

        /// <summary>
        /// Defaults to Fastball when no type is set.
        /// </summary>
        public PitchType Type { get; set; } = PitchType.Fastball;

        public double Speed { get; set; } = 0;
        
        public RecordedPitch() { }

        public RecordedPitch(RecordedPitch clone)
        {
            Inning = clone.Inning;
            Index = clone.Index;
            InningSequence = clone.InningSequence;
            AtBatSequence = clone.AtBatSequence;
            IsStrike = clone.IsStrike;
            Type = clone.Type;
            Speed = clone.Speed;
        }

        /// <summary>
        /// Any pitch not flagged as a strike counts as a ball; there is no third state.
        /// </summary>
        public bool IsBall => !IsStrike;

        /// <summary>
        /// Turns the zero-based Index into a one-based number, so Index 0 gives Sequence 1.
        /// </summary>
        public int Sequence => Index + 1;
    }
}
