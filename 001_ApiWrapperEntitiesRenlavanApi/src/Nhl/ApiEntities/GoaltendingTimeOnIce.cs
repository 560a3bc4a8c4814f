/*
 * Pairs a textual total time on ice with an average record typed as GameplayStatisticsExtended.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class GoaltendingTimeOnIce
    {
        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("average")]
        public GameplayStatisticsExtended Average { get; set; }
    }
}
