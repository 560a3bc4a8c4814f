using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    /// <summary>
    /// Time on ice of a player, as clock strings (minutes:seconds) by strength, and the number of
    /// shifts.
    /// </summary>
    public class TimeOnIce
    {
        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("powerplay")]
        public string Powerplay { get; set; }

        [JsonProperty("shorthanded")]
        public string Shorthanded { get; set; }

        [JsonProperty("evenstrength")]
        public string Evenstrength { get; set; }

        [JsonProperty("shifts")]
        public int? Shifts { get; set; }
    }
}
