/*
 * Collects per-game counters bound from JSON. Every field is a nullable int, so a missing key
 * yields null rather than 0.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Games
    {
        /// <summary>
        /// C# lifts arithmetic over int?, so adding a null field gives null: Win (3) + Loss (null)
        /// is null, not 3. Use GetValueOrDefault() or ?? 0 when a total must count an absent value
        /// as zero.
        /// </summary>
        [JsonProperty("blown_save")]
        public int? BlownSave { get; set; }

        [JsonProperty("complete")]
        public int? Complete { get; set; }

        [JsonProperty("finish")]
        public int? Finish { get; set; }

        [JsonProperty("hold")]
        public int? Hold { get; set; }

        [JsonProperty("loss")]
        public int? Loss { get; set; }

        [JsonProperty("play")]
        public int? Play { get; set; }

        [JsonProperty("qstart")]
        public int? Qstart { get; set; }

        [JsonProperty("save")]
        public int? Save { get; set; }

        [JsonProperty("shutout")]
        public int? Shutout { get; set; }

        [JsonProperty("start")]
        public int? Start { get; set; }

        [JsonProperty("svo")]
        public int? Svo { get; set; }

        [JsonProperty("team_loss")]
        public int? TeamLoss { get; set; }

        [JsonProperty("team_shutout")]
        public int? TeamShutout { get; set; }

        [JsonProperty("team_win")]
        public int? TeamWin { get; set; }

        [JsonProperty("win")]
        public int? Win { get; set; }
    }
}
