/*
 * Holds a snapshot bound from a game's "outcome" object: the count, the current inning and half,
 * the hitter, the pitcher and the runners.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class GameOutcome
    {
        [JsonProperty("count")]
        public Count Count { get; set; }

        [JsonProperty("current_inning")]
        public int? CurrentInning { get; set; }

        [JsonProperty("current_inning_half")]
        public string CurrentInningHalf { get; set; }

        [JsonProperty("hitter")]
        public Hitter Hitter { get; set; }

        /// <summary>
        /// The JSON key is "type" but the property is OutcomeType; only the attribute string must
        /// match the feed.
        /// </summary>
        [JsonProperty("type")]
        public string OutcomeType { get; set; }

        [JsonProperty("pitcher")]
        public Pitcher Pitcher { get; set; }

        [JsonProperty("runners")]
        public List<Runner> Runners { get; set; }
    }
}
