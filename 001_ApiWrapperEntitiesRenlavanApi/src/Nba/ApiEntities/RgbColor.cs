/*
 * Holds red, green and blue components as nullable integers, and no range check limits them here.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class RgbColor
    {
        [JsonProperty("red")]
        public int? Red { get; set; }

        [JsonProperty("green")]
        public int? Green { get; set; }

        [JsonProperty("blue")]
        public int? Blue { get; set; }
    }
}
