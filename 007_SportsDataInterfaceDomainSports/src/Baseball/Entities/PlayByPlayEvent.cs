/*
 * Describes one play-by-play entry: which team it is credited to, its text, the inning and half,
 * at-bat and lineup-change flags, the running score after it, and the pitches thrown during it.
 * IsScoringEvent comes from RunsScored.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class PlayByPlayEvent
    {
        public List<PitchEvent> Pitches { get; set; } = new List<PitchEvent>();

        public PlayByPlayEvent() { }

        /// <summary>
        /// Copies the scalar fields by value, but the pitch list is taken by reference.
        /// </summary>
        public PlayByPlayEvent(PlayByPlayEvent clone)
        {
            AttributionTeamId = clone.AttributionTeamId;
            Description = clone.Description;
            Inning = clone.Inning;
            Half = clone.Half;
            IsAtBat = clone.IsAtBat;
            IsLineupChange = clone.IsLineupChange;
            // This assigns the same List instance, so adding to or removing from Pitches on the
            // copy also changes the original.
            Pitches = clone.Pitches;
            AtBatSequence = clone.AtBatSequence;
            AwayScore = clone.AwayScore;
            HomeScore = clone.HomeScore;
            RunsScored = clone.RunsScored;
        }

        public string AttributionTeamId { get; set; }

        public string Description { get; set; }

        public int Inning { get; set; }

        public string Half { get; set; }

        public bool IsAtBat { get; set; }

        public bool IsLineupChange { get; set; }

        public int AtBatSequence { get; set; }

        public int AwayScore { get; set; }

        public int HomeScore { get; set; }

        public int RunsScored { get; set; }

        /// <summary>
        /// True only when at least one run scored on this event.
        /// </summary>
        public bool IsScoringEvent => RunsScored > 0;
    }
}
