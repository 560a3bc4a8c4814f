/*
 * Maps one division of the standings: its id, name and alias, and its teams as TeamPerformance
 * rows from the TeamInformation namespace.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    /// <summary>
    /// A division with its teams.
    /// </summary>
    public class Division
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("alias")]
        public string Alias { get; set; }

        /// <summary>
        /// Left null when the JSON has no teams key.
        /// </summary>
        [JsonProperty("teams")]
        public List<TeamPerformance> Teams { get; set; }
    }
}
