/*
 * Deserialization target for the NHL daily change log: Json.NET fills each property from its
 * snake_case key, so any key missing from the response leaves that list or timestamp null.
 */
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    public class DailyChangeLog
    {
        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// Nullable, so a start_time that is missing or null does not make deserialization fail.
        /// </summary>
        [JsonProperty("start_time")]
        public DateTime? StartTime { get; set; }

        [JsonProperty("end_time")]
        public DateTime? EndTime { get; set; }

        [JsonProperty("players")]
        public List<PlayerExtended> Players { get; set; }

        [JsonProperty("schedule")]
        public List<DailyChangeLogSchedule> Schedule { get; set; }

        [JsonProperty("results")]
        public List<Result> Results { get; set; }

        [JsonProperty("standings")]
        public List<Standing> Standings { get; set; }
    }
}
