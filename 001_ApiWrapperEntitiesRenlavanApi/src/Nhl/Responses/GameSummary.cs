using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Summary of one game: each team with its players' statistics, the three stars and the
    /// officials.
    /// </summary>
    public class GameSummary
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("home")]
        public GameSummaryTeam Home { get; set; }

        [JsonProperty("away")]
        public GameSummaryTeam Away { get; set; }

        [JsonProperty("stars")]
        public List<Star> Stars { get; set; }

        [JsonProperty("officials")]
        public List<Official> Officials { get; set; }
    }
}
