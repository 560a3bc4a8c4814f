using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    /// <summary>
    /// Faceoffs taken in one zone of the ice.
    /// </summary>
    public class Zone
    {
        /// <summary>
        /// Named ZoneName because a member cannot have the name of its enclosing type.
        /// </summary>
        [JsonProperty("zone")]
        public string ZoneName { get; set; }

        [JsonProperty("won")]
        public int? Won { get; set; }

        [JsonProperty("lost")]
        public int? Lost { get; set; }

        [JsonProperty("win_pct")]
        public double? WinPct { get; set; }

        [JsonProperty("total")]
        public int? Total { get; set; }
    }
}
