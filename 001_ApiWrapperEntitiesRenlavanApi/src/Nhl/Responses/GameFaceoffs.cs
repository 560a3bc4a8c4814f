using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Faceoffs of one game, for each team and its players.
    /// </summary>
    public class GameFaceoffs
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("home")]
        public TeamExtended Home { get; set; }

        [JsonProperty("away")]
        public TeamExtended Away { get; set; }
    }
}
