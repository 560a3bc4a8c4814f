/*
 * Deserialization target for a series schedule: league and season context plus a list of series,
 * each mapped from its JSON key.
 */
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    public class SeriesSchedule
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("series")]
        public List<Series> Series { get; set; }
    }
}
