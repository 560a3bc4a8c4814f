/*
 * Describes one pitch from JSON: code and description as text, coordinates in their own entity,
 * and speed, strike-zone bounds and zone as nullable numbers.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class MlbPitchData
    {
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("coordinates")]
        public Coordinates Coordinates { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("speed")]
        public double? Speed { get; set; }
        [JsonProperty("strike_zone_bottom")]
        public double? StrikeZoneBottom { get; set; }
        [JsonProperty("strike_zone_top")]
        public double? StrikeZoneTop { get; set; }
        /// <summary>
        /// zone is an int while speed and the strike-zone bounds are doubles.
        /// </summary>
        [JsonProperty("zone")]
        public int? Zone { get; set; }
    }
}
