/*
 * Maps a reschedule notice: the from value parsed into DateTime? and a free-text reason.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Rescheduled
    {
        [JsonProperty("from")]
        public DateTime? From { get; set; }

        [JsonProperty("reason")]
        public string Reason { get; set; }
    }
}
