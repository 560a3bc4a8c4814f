/*
 * Holds one broadcast of a game, filled by Newtonsoft.Json from the JSON keys named in each
 * JsonProperty attribute.
 */
using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Broadcast of a game.
    /// </summary>
    public class Broadcast
    {
        /// <summary>
        /// A key missing from the JSON leaves its property null.
        /// </summary>
        [JsonProperty("network")]
        public string Network { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("locale")]
        public string Locale { get; set; }

        [JsonProperty("channel")]
        public string Channel { get; set; }
    }
}
