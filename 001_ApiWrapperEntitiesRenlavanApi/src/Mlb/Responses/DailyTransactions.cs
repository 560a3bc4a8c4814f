/*
 * Gives Newtonsoft a target for a daily transactions response: the league, the reporting window,
 * and the players involved.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class DailyTransactions
    {
        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// Both window bounds are nullable, so a response that leaves out start_time or end_time
        /// leaves them null.
        /// </summary>
        [JsonProperty("start_time")]
        public DateTime? StartTime { get; set; }

        [JsonProperty("end_time")]
        public DateTime? EndTime { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
