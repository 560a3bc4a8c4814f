/*
 * Holds a streak's kind as free text and its length as a nullable count.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Streak
    {
        [JsonProperty("kind")]
        public string Kind { get; set; }

        [JsonProperty("length")]
        public int? Length { get; set; }
    }
}
