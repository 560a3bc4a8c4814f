using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Time on ice of one game: each team with its players and their shifts by period.
    /// </summary>
    public class GameTimeOnIce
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
