/*
 * Maps a changes response for a time window bounded by StartTime and EndTime, listing changed
 * players, results and standings; League is the shared Common type, not an Nba one.
 */
using System.Collections.Generic;
using System;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// What changed in a time window: players, game results and standings.
    /// </summary>
    public class DailyChanges
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        /// <summary>
        /// Both bounds are nullable, so a JSON without them yields null.
        /// </summary>
        [JsonProperty("start_time")]
        public DateTime? StartTime { get; set; }

        [JsonProperty("end_time")]
        public DateTime? EndTime { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        [JsonProperty("results")]
        public List<Result> Results { get; set; }

        [JsonProperty("standings")]
        public List<Standing> Standings { get; set; }
    }
}
