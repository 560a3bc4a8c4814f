/*
 * Groups goaltending figures by game situation: Total uses the wider GameplayStatisticsExtended
 * type, the situational slots use the base GameplayStatistics, and Periods repeats the breakdown
 * once per period.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class Goaltending
    {
        [JsonProperty("total")]
        public GameplayStatisticsExtended Total { get; set; }

        [JsonProperty("powerplay")]
        public GameplayStatistics Powerplay { get; set; }

        [JsonProperty("shorthanded")]
        public GameplayStatistics Shorthanded { get; set; }

        [JsonProperty("evenstrength")]
        public GameplayStatistics Evenstrength { get; set; }

        [JsonProperty("penalty")]
        public GameplayStatistics Penalty { get; set; }

        [JsonProperty("emptynet")]
        public Emptynet Emptynet { get; set; }

        [JsonProperty("time_on_ice")]
        public TimeOnIce TimeOnIce { get; set; }

        [JsonProperty("shootout")]
        public GameplayStatistics Shootout { get; set; }

        /// <summary>
        /// Null if the periods key is absent and empty for an empty array, so guard both cases
        /// before indexing.
        /// </summary>
        [JsonProperty("periods")]
        public List<PeriodGameplayStatistics> Periods { get; set; }

        [JsonProperty("average")]
        public GameplayStatistics Average { get; set; }
    }
}
