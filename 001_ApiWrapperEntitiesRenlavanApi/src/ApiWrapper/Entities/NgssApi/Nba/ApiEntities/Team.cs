/*
 * Short team identity used for a game's home and away sides: name, city and tricode, each
 * defaulting to an empty string.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.NgssApi.Nba.ApiEntities
{
    public class Team
    {
        [JsonProperty("teamName")]
        public string TeamName { get; set; } = string.Empty;

        [JsonProperty("teamCity")]
        public string TeamCity { get; set; } = string.Empty;

        [JsonProperty("teamTricode")]
        public string TeamTricode { get; set; } = string.Empty;
    }
}
