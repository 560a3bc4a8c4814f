using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Broadcast object containing information about a regional broadcast of a game. This object may have multiple occurences (i.e. the API may return multiple broadcast objects per game).
    /// </summary>
    public class Broadcast
    {
        /// <summary>
        /// Broadcast network name.
        /// </summary>
        [JsonProperty("network")]
        public string Network { get; set; }

        /// <summary>
        /// Broadcast type. One of (tv, radio)
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// The locale of the broadcast's target market (i.e. local, national).
        /// </summary>
        [JsonProperty("locale")]
        public string Locale { get; set; }

        /// <summary>
        /// Broadcast channel, if applicable.
        /// </summary>
        [JsonProperty("channel")]
        public string Channel { get; set; }
    }
}
