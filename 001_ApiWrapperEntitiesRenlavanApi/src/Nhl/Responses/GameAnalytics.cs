using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Analytics of one game: each team with its statistics and time on ice.
    /// </summary>
    public class GameAnalytics
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("home")]
        public TeamStatistics Home { get; set; }

        [JsonProperty("away")]
        public TeamStatistics Away { get; set; }
    }
}
