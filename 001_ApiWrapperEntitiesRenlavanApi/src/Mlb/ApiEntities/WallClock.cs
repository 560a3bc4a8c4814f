/*
 * Start and end times as nullable DateTimes; either one is null when the feed omits it.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    using Newtonsoft.Json;
    using System;
    public partial class WallClock
    {
        [JsonProperty("end_time")]
        public DateTime? EndTime { get; set; }

        [JsonProperty("start_time")]
        public DateTime? StartTime { get; set; }
    }
}
