/*
 * Gives Newtonsoft a target for a game summary. It has the same two-member shape as the other
 * per-game responses.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class GameSummary
    {
        [JsonProperty("game")]
        public Game Game { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
