/*
 * Deserialization target of the season schedule response: league and season headers, then the
 * games; a missing games key leaves Games null rather than empty.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Games of one season.
    /// </summary>
    public class Schedule
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("games")]
        public List<Game> Games { get; set; }
    }
}
