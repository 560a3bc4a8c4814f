using System.Collections.Generic;
using System;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Summary of one game: status, clock, venue, officials, and each team with its players and
    /// their statistics.
    /// </summary>
    public class GameSummary
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("scheduled")]
        public DateTime? Scheduled { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Game clock as minutes:seconds, with tenths in the last minute.
        /// </summary>
        [JsonProperty("clock_decimal")]
        public string ClockDecimal { get; set; }

        [JsonProperty("quarter")]
        public int? Quarter { get; set; }

        [JsonProperty("venue")]
        public Venue Venue { get; set; }

        [JsonProperty("home")]
        public TeamGameData Home { get; set; }

        [JsonProperty("away")]
        public TeamGameData Away { get; set; }

        [JsonProperty("officials")]
        public List<Official> Officials { get; set; }
    }
}
