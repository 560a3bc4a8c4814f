/*
 * Gives Newtonsoft a target for a daily changes response. It holds the league, the time window the
 * changes cover, and four lists: players, schedule entries, results and standings.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class DailyChanges
    {
        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// Nullable, so a missing or null start_time stays null instead of DateTime.MinValue.
        /// EndTime follows the same rule.
        /// </summary>
        [JsonProperty("start_time")]
        public DateTime? StartTime { get; set; }

        [JsonProperty("end_time")]
        public DateTime? EndTime { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        [JsonProperty("schedule")]
        public List<Schedule> Schedule { get; set; }

        [JsonProperty("results")]
        public List<Result> Results { get; set; }

        [JsonProperty("standings")]
        public List<Standing> Standings { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
