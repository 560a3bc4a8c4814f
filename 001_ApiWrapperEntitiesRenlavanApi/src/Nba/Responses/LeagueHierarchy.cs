/*
 * Json.NET fills League with the shared Common.ApiEntities type and Conferences from the
 * conference array, each conference holding its own divisions or teams.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Conferences, divisions and teams of the league.
    /// </summary>
    public class LeagueHierarchy
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("conferences")]
        public List<Conference> Conferences { get; set; }
    }
}
