/*
 * Player entry whose statistics and goaltending keys both deserialize into the same ZoneStatistics
 * type.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PlayerZoneStatistics : PlayerExtended
    {
        [JsonProperty("statistics")]
        public ZoneStatistics ZoneStatistics { get; set; }

        [JsonProperty("goaltending")]
        public ZoneStatistics Goaltending { get; set; }
    }
}
