/*
 * Maps one series from the feed, with its games and participants held as lists of GameData and
 * Participant; any missing key leaves its property null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Series
    {
        [JsonProperty("best_of")]
        public int? BestOf { get; set; }

        [JsonProperty("games")]
        public List<GameData> Games { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("participants")]
        public List<Participant> Participants { get; set; }

        [JsonProperty("round")]
        public string Round { get; set; }

        /// <summary>
        /// StartDate stays the raw JSON string with no date parsing, unlike the DateTime? stamps on
        /// other entities.
        /// </summary>
        [JsonProperty("start_date")]
        public string StartDate { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
