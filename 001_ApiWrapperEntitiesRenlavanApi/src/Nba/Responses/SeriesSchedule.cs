using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Playoff series of one season, each with its participants and games.
    /// </summary>
    public class SeriesSchedule
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("series")]
        public List<Series> Series { get; set; }
    }
}
