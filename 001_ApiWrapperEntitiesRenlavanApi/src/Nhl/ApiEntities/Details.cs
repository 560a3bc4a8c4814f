using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Details object, providing more details about the event such as on what type of shot the event occured.
    /// </summary>
    public class Details
    {
        /// <summary>
        /// Shot kind as free text. Only filled for events that involve a shot.
        /// </summary>
        [JsonProperty("shot_type")]
        public string ShotType { get; set; }

        /// <summary>
        /// Distance in feet between the location of the event and the center of the net.
        /// </summary>
        [JsonProperty("distance")]
        public int? Distance { get; set; }

        /// <summary>
        /// Free-text reason, null for events that carry none.
        /// </summary>
        [JsonProperty("reason")]
        public string Reason { get; set; }

        /// <summary>
        /// Also mapped on Event, so callers may find the value in either place.
        /// </summary>
        [JsonProperty("stoppage_type")]
        public string StoppageType { get; set; }

        /// <summary>
        /// Target area of the goal as text, for shot events.
        /// </summary>
        [JsonProperty("goal_zone")]
        public string GoalZone { get; set; }

        /// <summary>
        /// Duration of penalty in seconds.
        /// </summary>
        [JsonProperty("duration")]
        public int? Duration { get; set; }

        /// <summary>
        /// Penalty name, with PenaltyCode as its code.
        /// </summary>
        [JsonProperty("penalty_type")]
        public string PenaltyType { get; set; }

        /// <summary>
        /// Numerical code of penalty type.
        /// </summary>
        [JsonProperty("penalty_code")]
        public string PenaltyCode { get; set; }
    }
}
