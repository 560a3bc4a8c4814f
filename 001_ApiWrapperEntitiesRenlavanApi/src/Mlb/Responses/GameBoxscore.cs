/*
 * Gives Newtonsoft a target for a single game's boxscore, bound to the JSON "game" object and
 * "_comment" text.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class GameBoxscore
    {
        [JsonProperty("game")]
        public Game Game { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
