namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    /// <summary>
    /// One play-by-play event with its score after the play and its attribution.
    /// </summary>
    public class PlayByPlayEvent : BaseEntity
    {
        public Team AttributionTeam { get; set; } = null;
        public Player AttributionPlayer { get; set; } = null;
        /// <summary>
        /// Source ids are what scoring runs group and compare on, so they must match across events
        /// of one team.
        /// </summary>
        public string AttributionTeamSourceId { get; set; } = string.Empty;
        public string AttributionPlayerSourceId { get; set; } = string.Empty;

        public string EventId { get; set; }

        public string Description { get; set; }

        public string EventType { get; set; }

        public string SubType { get; set; }

        public string Clock { get; set; }

        public int Period { get; set; }

        public bool IsOvertime { get; set; }

        public int HomeScore { get; set; }

        public int AwayScore { get; set; }

        /// <summary>
        /// Ordering key for events within the game.
        /// </summary>
        public long Sequence { get; set; }

        /// <summary>
        /// Was the event a type that resulted in a score?
        /// </summary>
        /// <remarks>This essentially means that it is a made shot or free throw.</remarks>
        public bool IsScoringEvent { get; set; }

        /// <summary>
        /// Was the event a type that required a player to take an action attempting a shot?
        /// </summary>
        /// <remarks>This essentially means that it is a successful or unsuccessful shot or free throw.</remarks>
        public bool IsAttemptedShot { get; set; }

        /// <summary>
        /// Metadata about shot 
        /// </summary>
        public ShotInformation ShotInformation { get; set; }
    }
}
