using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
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
        public TeamGameData Home { get; set; }

        [JsonProperty("away")]
        public TeamGameData Away { get; set; }
    }
}
