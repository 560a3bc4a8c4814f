/*
 * Deserialization target of the hierarchy response: the league header, then the conferences, whose
 * Conference entries hold the lower levels as the JSON nests them.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Conferences, divisions and teams of the league.
    /// </summary>
    public class LeagueHierarchy
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("conferences")]
        public List<Conference> Conferences { get; set; }
    }
}
