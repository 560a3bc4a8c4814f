/*
 * Adds pitch details to the common player entity: hitter and pitcher hand as strings, and pitch
 * count, type, speed and location as separate properties, numeric ones nullable.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Pitcher : PlayerCommon
    {
        [JsonProperty("hitter_hand")]
        public string HitterHand { get; set; }
        [JsonProperty("pitch_count")]
        public int? PitchCount { get; set; }
        [JsonProperty("pitcher_hand")]
        public string PitcherHand { get; set; }
        /// <summary>
        /// pitch_speed is a double while pitch_x, pitch_y and pitch_zone are ints.
        /// </summary>
        [JsonProperty("pitch_speed")]
        public double? PitchSpeed { get; set; }
        [JsonProperty("pitch_type")]
        public string PitchType { get; set; }
        [JsonProperty("pitch_x")]
        public int? PitchX { get; set; }
        [JsonProperty("pitch_y")]
        public int? PitchY { get; set; }
        [JsonProperty("pitch_zone")]
        public int? PitchZone { get; set; }
    }
}
