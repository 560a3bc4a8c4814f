/*
 * Maps the leaders response: the Common league, the season and a list of Category objects, each
 * with its ranked players.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// League leaders of one season by category.
    /// </summary>
    public class LeagueLeaders
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        /// <summary>
        /// An absent categories key leaves the list null, not empty.
        /// </summary>
        [JsonProperty("categories")]
        public List<Category> Categories { get; set; }
    }
}
