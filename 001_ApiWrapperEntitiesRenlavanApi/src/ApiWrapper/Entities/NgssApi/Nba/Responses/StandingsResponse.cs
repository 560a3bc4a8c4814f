/*
 * Standings rows read from the data key; the list stays null when data is absent.
 */
using ApiWrapper.Entities.NgssApi.Nba.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.NgssApi.Nba.Responses
{
    public class StandingsResponse
    {
        [JsonProperty("data")]
        public List<Standings> StandingsList { get; set; }
    }
}
