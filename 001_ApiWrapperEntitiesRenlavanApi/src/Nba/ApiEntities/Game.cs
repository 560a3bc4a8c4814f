/*
 * Maps one scheduled game: the ids, status and coverage as text, the scheduled start, nullable
 * points, the time zones, the venue, and the home and away teams as Team objects.
 */
using System;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    /// <summary>
    /// One scheduled game as the schedule feeds list it; Reference is the league's own game id.
    /// </summary>
    public class Game
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("coverage")]
        public string Coverage { get; set; }

        [JsonProperty("scheduled")]
        public DateTime? Scheduled { get; set; }

        /// <summary>
        /// Points are nullable, so a game whose JSON carries no points leaves them null instead of
        /// 0.
        /// </summary>
        [JsonProperty("home_points")]
        public int? HomePoints { get; set; }

        [JsonProperty("away_points")]
        public int? AwayPoints { get; set; }

        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        /// <summary>
        /// SrId and Reference are separate text ids beside Id; nothing here relates them.
        /// </summary>
        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("time_zones")]
        public TimeZones TimeZones { get; set; }

        [JsonProperty("venue")]
        public Venue Venue { get; set; }

        [JsonProperty("home")]
        public Team Home { get; set; }

        [JsonProperty("away")]
        public Team Away { get; set; }
    }
}
