/*
 * Maps a transfers response for the window from StartTime to EndTime, whose players list holds the
 * transfers; League is the Common type.
 */
using System.Collections.Generic;
using System;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Transfers in a time window, listed by player (Player.Transfers).
    /// </summary>
    public class DailyTransfers
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        /// <summary>
        /// Nullable bounds leave missing times as null.
        /// </summary>
        [JsonProperty("start_time")]
        public DateTime? StartTime { get; set; }

        [JsonProperty("end_time")]
        public DateTime? EndTime { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }
    }
}
