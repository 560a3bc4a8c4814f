/*
 * Maps the injuries response: the Common league and the teams, each a TeamWithInjuries from the
 * TeamInformation namespace.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Injured players, listed by team.
    /// </summary>
    public class Injuries
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        /// <summary>
        /// Null when the JSON has no teams key.
        /// </summary>
        [JsonProperty("teams")]
        public List<TeamWithInjuries> Teams { get; set; }
    }
}
