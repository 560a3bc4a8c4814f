/*
 * Maps one day's games; League comes from the Common namespace.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Games of one day.
    /// </summary>
    public class DailySchedule
    {
        /// <summary>
        /// Date stays the raw JSON text; it is not parsed into a DateTime as the game times are.
        /// </summary>
        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("games")]
        public List<Game> Games { get; set; }
    }
}
