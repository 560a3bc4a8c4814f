/*
 * Groups empty-net statistics by game situation, each section read from its own JSON key.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Emptynet object..
    /// </summary>
    public class Emptynet
    {
        /// <summary>
        /// Total alone is typed GameplayStatisticsExtended; the three situation splits below use
        /// GameplayStatistics.
        /// </summary>
        [JsonProperty("total")]
        public GameplayStatisticsExtended Total { get; set; }

        [JsonProperty("powerplay")]
        public GameplayStatistics Powerplay { get; set; }

        [JsonProperty("shorthanded")]
        public GameplayStatistics Shorthanded { get; set; }

        [JsonProperty("evenstrength")]
        public GameplayStatistics Evenstrength { get; set; }
    }
}
