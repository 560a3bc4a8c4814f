using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Standings of one season: conferences, then divisions, then teams.
    /// </summary>
    public class Standings
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("conferences")]
        public List<Conference> Conferences { get; set; }
    }
}
