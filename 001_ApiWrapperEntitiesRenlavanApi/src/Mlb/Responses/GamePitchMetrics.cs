/*
 * Gives Newtonsoft a target for a game's pitch metrics. Only the "game" object and "_comment" are
 * bound from the payload.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class GamePitchMetrics
    {
        [JsonProperty("game")]
        public Game Game { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
