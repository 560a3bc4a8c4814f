/*
 * Maps one play-by-play event. Timing comes as text clocks plus nullable timestamps, the running
 * score as nullable home and away points, and the play's details through nested objects: the team
 * attribution, the court location, the players on court, the per-player statistics and the
 * qualifiers.
 */
using System;
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    /// <summary>
    /// One play-by-play event of a period. Statistics lists what the play counts for each player (a
    /// shot carries a made flag); Attribution names the team, and its basket side.
    /// </summary>
    public class Event
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("clock")]
        public string Clock { get; set; }

        /// <summary>
        /// ClockDecimal is kept as text, like Clock; nothing here converts it to a number.
        /// </summary>
        [JsonProperty("clock_decimal")]
        public string ClockDecimal { get; set; }

        [JsonProperty("updated")]
        public DateTime? Updated { get; set; }

        [JsonProperty("wall_clock")]
        public DateTime? WallClock { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Sequence is the only field here that cannot be null: a missing key leaves it 0, and a
        /// JSON null makes Newtonsoft.Json throw.
        /// </summary>
        [JsonProperty("sequence")]
        public long Sequence { get; set; }

        [JsonProperty("home_points")]
        public int? HomePoints { get; set; }

        [JsonProperty("away_points")]
        public int? AwayPoints { get; set; }

        [JsonProperty("event_type")]
        public string EventType { get; set; }

        /// <summary>
        /// The JSON key attribution binds to the property named TeamAttribution.
        /// </summary>
        [JsonProperty("attribution")]
        public TeamAttribution TeamAttribution { get; set; }

        [JsonProperty("location")]
        public Location Location { get; set; }

        [JsonProperty("on_court")]
        public OnCourt OnCourt { get; set; }

        [JsonProperty("statistics")]
        public List<EventStatistic> Statistics { get; set; }

        [JsonProperty("qualifiers")]
        public List<Qualifier> Qualifiers { get; set; }
    }
}
