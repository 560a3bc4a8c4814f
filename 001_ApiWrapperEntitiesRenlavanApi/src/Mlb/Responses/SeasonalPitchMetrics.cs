/*
 * Gives Newtonsoft a target for a player's seasonal pitch metrics, built around the same Player
 * entity as PlayerProfile.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class SeasonalPitchMetrics
    {
        [JsonProperty("player")]
        public Player Player { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
