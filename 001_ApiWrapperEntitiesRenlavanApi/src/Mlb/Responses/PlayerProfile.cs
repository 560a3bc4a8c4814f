/*
 * Gives Newtonsoft a target for a player profile, bound to the JSON "player" object and "_comment"
 * text.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class PlayerProfile
    {
        [JsonProperty("player")]
        public Player Player { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
