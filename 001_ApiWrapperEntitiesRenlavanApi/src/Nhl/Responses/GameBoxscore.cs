using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Box score of one game: each team with its scoring by period and its leaders.
    /// </summary>
    public class GameBoxscore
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
