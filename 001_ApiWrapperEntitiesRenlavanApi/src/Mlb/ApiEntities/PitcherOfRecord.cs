/*
 * Adds decision counters for win, loss, save, hold and blown save, plus position, primary position
 * and status as text, to the common player entity.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PitcherOfRecord : PlayerCommon
    {
        [JsonProperty("blown_save")]
        public int? BlownSave { get; set; }
        [JsonProperty("hold")]
        public int? Hold { get; set; }
        [JsonProperty("loss")]
        public int? Loss { get; set; }
        /// <summary>
        /// position is a string here, while Lineup reads its position key as an int?.
        /// </summary>
        [JsonProperty("position")]
        public string Position { get; set; }
        [JsonProperty("primary_position")]
        public string PrimaryPosition { get; set; }
        [JsonProperty("save")]
        public int? Save { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("win")]
        public int? Win { get; set; }
    }
}
