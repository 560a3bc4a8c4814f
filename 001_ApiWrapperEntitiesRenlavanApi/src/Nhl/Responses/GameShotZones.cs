using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Shot zones of one game: each team with its and its players' figures by zone.
    /// </summary>
    public class GameShotZones
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("home")]
        public TeamZoneStatistics Home { get; set; }

        [JsonProperty("away")]
        public TeamZoneStatistics Away { get; set; }
    }
}
