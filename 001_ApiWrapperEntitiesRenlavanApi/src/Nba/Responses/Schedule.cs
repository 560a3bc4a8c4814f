/*
 * Maps a season schedule response: the Common league, the season and the season's games, using the
 * same Game type as the daily schedule.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Games of one season.
    /// </summary>
    public class Schedule
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        /// <summary>
        /// Null when the key is absent.
        /// </summary>
        [JsonProperty("games")]
        public List<Game> Games { get; set; }
    }
}
