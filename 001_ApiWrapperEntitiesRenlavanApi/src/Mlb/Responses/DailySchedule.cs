/*
 * Gives Newtonsoft a target for one day's schedule: the league, the date and the list of games for
 * it.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class DailySchedule
    {
        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// Kept as the raw JSON string, not parsed into a DateTime, so callers must parse it
        /// themselves.
        /// </summary>
        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("games")]
        public List<GameData> Games { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
