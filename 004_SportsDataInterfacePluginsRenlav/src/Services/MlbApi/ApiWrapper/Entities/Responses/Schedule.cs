/*
 * Schedule response for one sport and date. Counters default to zero and Dates starts as an empty
 * list, so a response with no dates can be enumerated without a null check. Each ScheduleDate
 * carries the games that ScheduledGameFactory converts.
 */
using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses
{
    public class Schedule : JsonBase
    {
        [JsonProperty("totalItems")]
        public int TotalItems { get; set; } = 0;

        [JsonProperty("totalEvents")]
        public int TotalEvents { get; set; } = 0;

        [JsonProperty("totalGames")]
        public int TotalGames { get; set; } = 0;

        [JsonProperty("totalGamesInProgress")]
        public int TotalGamesInProgress { get; set; } = 0;

        [JsonProperty("dates")]
        public List<ScheduleDate> Dates { get; set; } = new List<ScheduleDate>();
    }
}
