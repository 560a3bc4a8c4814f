using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Statistics divided into types</summary>
    public class Statistics {
        /// <summary>Entity total</summary>
        [JsonProperty("total")]
        public GameplayStatisticsExtended Total { get; set; }

        /// <summary>Entity powerplay</summary>
        [JsonProperty("powerplay")]
        public GameplayStatistics Powerplay { get; set; }

        /// <summary>Entity shorthanded</summary>
        [JsonProperty("shorthanded")]
        public GameplayStatistics Shorthanded { get; set; }

        /// <summary>Entity evenstrength</summary>
        [JsonProperty("evenstrength")]
        public GameplayStatistics Evenstrength { get; set; }

        /// <summary>Entity penalty</summary>
        [JsonProperty("penalty")]
        public GameplayStatistics Penalty { get; set; }

        /// <summary>Entity shootout</summary>
        [JsonProperty("shootout")]
        public GameplayStatistics Shootout { get; set; }

        /// <summary>Entity average</summary>
        [JsonProperty("average")]
        public GameplayStatisticsExtended Average { get; set; }

        /// <summary>Collection periods</summary>
        [JsonProperty("periods")]
        public List<PeriodGameplayStatistics> Periods { get; set; }

    }
}
