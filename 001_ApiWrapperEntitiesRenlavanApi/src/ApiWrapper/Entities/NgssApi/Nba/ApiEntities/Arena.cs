/*
 * Flat record of an arena's names, codes and location, filled from JSON by Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.NgssApi.Nba.ApiEntities
{
    public class Arena
    {
        /// <summary>
        /// Every property starts as string.Empty, so a key missing from the JSON leaves "" rather
        /// than null. Under default serializer settings, an explicit JSON null still overwrites it
        /// with null.
        /// </summary>
        [JsonProperty("arenaId")]
        public string ArenaId { get; set; } = string.Empty;

        [JsonProperty("arenaName")]
        public string ArenaName { get; set; } = string.Empty;

        [JsonProperty("arenaCode")]
        public string ArenaCode { get; set; } = string.Empty;

        [JsonProperty("arenaNameInternational")]
        public string ArenaNameInternational { get; set; } = string.Empty;

        [JsonProperty("arenaCodeInternational")]
        public string ArenaCodeInternational { get; set; } = string.Empty;

        [JsonProperty("city")]
        public string City { get; set; } = string.Empty;

        [JsonProperty("state")]
        public string State { get; set; } = string.Empty;

        [JsonProperty("country")]
        public string Country { get; set; } = string.Empty;

        [JsonProperty("timezone")]
        public string Timezone { get; set; } = string.Empty;
    }
}
