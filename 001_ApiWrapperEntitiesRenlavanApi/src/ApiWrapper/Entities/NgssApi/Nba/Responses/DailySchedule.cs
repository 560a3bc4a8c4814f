/*
 * List of games read from the data key; the get-only list starts empty and is filled in place.
 */
using ApiWrapper.Entities.NgssApi.Nba.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.NgssApi.Nba.Responses
{
    public class DailySchedule
    {
        [JsonProperty("data")]
        public List<Game> Games { get; } = new List<Game>();
    }
}
