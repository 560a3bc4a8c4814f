/*
 * Maps the free agents response to a league and a list of Player objects.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Players without a team.
    /// </summary>
    public class FreeAgents
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        /// <summary>
        /// The JSON key free_agents binds to the property named Players.
        /// </summary>
        [JsonProperty("free_agents")]
        public List<Player> Players { get; set; }
    }
}
