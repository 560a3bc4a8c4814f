/*
 * Gives Newtonsoft a target for a play-by-play response, binding the "game" object and "_comment"
 * text.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class PlayByPlay
    {
        [JsonProperty("game")]
        public Game Game { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
