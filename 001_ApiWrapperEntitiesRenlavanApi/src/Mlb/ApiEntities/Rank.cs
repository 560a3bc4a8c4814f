/*
 * Holds nullable division and league ranks.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Rank
    {
        [JsonProperty("division")]
        public int? Division { get; set; }

        [JsonProperty("league")]
        public int? League { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Newtonsoft binds it by the property name RankValue, matched
        /// case-insensitively.
        /// </summary>
        public int? RankValue { get; set; }
    }
}
