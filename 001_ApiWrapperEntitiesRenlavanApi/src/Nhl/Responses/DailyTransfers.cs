/*
 * Deserialization target for NHL daily transfers: the league, an optional start and end time, and
 * the players listed; any key that is missing leaves its property null.
 */
using System;
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using Newtonsoft.Json;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    public class DailyTransfers
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("start_time")]
        public DateTime? StartTime { get; set; }

        [JsonProperty("end_time")]
        public DateTime? EndTime { get; set; }

        [JsonProperty("players")]
        public List<PlayerExtended> Players { get; set; }
    }
}
