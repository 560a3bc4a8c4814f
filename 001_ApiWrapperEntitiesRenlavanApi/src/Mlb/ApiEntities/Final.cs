/*
 * Binds the game's "final" object to a nullable inning number and an inning-half string.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Final
    {
        [JsonProperty("inning")]
        public int? Inning { get; set; }

        [JsonProperty("inning_half")]
        public string InningHalf { get; set; }
    }
}
