using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Events object, containing information pertaining to an event that occured in the current play.
    /// </summary>
    public class Event
    {
        /// <summary>
        /// Event ID.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Game clock (mm:ss) at the time of the event.
        /// </summary>
        [JsonProperty("clock")]
        public string Clock { get; set; }

        /// <summary>
        /// Nullable, so an event that has no "official" flag is null, neither true nor false.
        /// </summary>
        [JsonProperty("official")]
        public bool? Official { get; set; }

        /// <summary>
        /// Time of the last change to this event record, as opposed to when it happened.
        /// </summary>
        [JsonProperty("updated")]
        public DateTime? Updated { get; set; }

        /// <summary>
        /// Game clock (mm:ss) at the time of the event correlated to standard UTC time.
        /// </summary>
        [JsonProperty("wall_clock")]
        public DateTime? WallClock { get; set; }

        /// <summary>
        /// Event description.
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Clock kept as a string, not parsed as a number.
        /// </summary>
        [JsonProperty("clock_decimal")]
        public string ClockDecimal { get; set; }

        /// <summary>
        /// Sequence ID is a numeric value that provides ordering of events within a game.
        /// </summary>
        [JsonProperty("sequence")]
        public double? Sequence { get; set; }

        /// <summary>
        /// One of the following: 
        /// - assist
        /// - block
        /// - check
        /// - drop
        /// - face off
        /// - goal
        /// - grab
        /// - hit
        /// - interception
        /// - loss
        /// - miss (missed shot)
        /// - pass
        /// - penalty
        /// - played (emptynet)
        /// - recovery
        /// - save
        /// - shot
        /// - shot blocked 
        /// - stoppage
        /// - takeaway
        /// </summary>
        [JsonProperty("event_type")]
        public string EventType { get; set; }

        /// <summary>
        /// Side credited with the event. It may be a player or an organization.
        /// </summary>
        [JsonProperty("attribution")]
        public Attribution Attribution { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        /// <summary>
        /// Strength state as text, matching the strength splits used in statistics.
        /// </summary>
        [JsonProperty("strength")]
        public string Strength { get; set; }

        [JsonProperty("zone")]
        public string Zone { get; set; }

        [JsonProperty("location")]
        public Location Location { get; set; }

        [JsonProperty("statistics")]
        public List<Statistic> Statistics { get; set; }

        /// <summary>
        /// Players on the ice when the event happened.
        /// </summary>
        [JsonProperty("on_ice")]
        public List<OnIce> OnIce { get; set; }

        [JsonProperty("details")]
        public Details Details { get; set; }

        /// <summary>
        /// Also present on Details. Which of the two the service fills is not checked here.
        /// </summary>
        [JsonProperty("stoppage_type")]
        public string StoppageType { get; set; }

        /// <summary>
        /// Duration of penalty in seconds.
        /// </summary>
        [JsonProperty("duration")]
        public int? Duration { get; set; }

        /// <summary>
        /// Also present on Details as penalty_type, with the same meaning.
        /// </summary>
        [JsonProperty("penalty_type")]
        public string PenaltyType { get; set; }

        /// <summary>
        /// Players in the penalty box at the time of the event.
        /// </summary>
        [JsonProperty("in_penalty")]
        public List<InPenalty> InPenalty { get; set; }
    }
}
