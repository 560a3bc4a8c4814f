/*
 * Deserialization target of the injuries response: the league header plus a list of teams, each
 * read into the shared TeamExtended type.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Injured players, listed by team.
    /// </summary>
    public class Injuries
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("teams")]
        public List<TeamExtended> Teams { get; set; }
    }
}
