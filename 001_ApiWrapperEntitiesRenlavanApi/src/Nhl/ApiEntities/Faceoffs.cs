using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Faceoffs object, containing information about faceoffs that a player participated in.
    /// </summary>
    public class Faceoffs
    {
        /// <summary>
        /// Won plus Lost would equal Total, but nothing here enforces that.
        /// </summary>
        [JsonProperty("won")]
        public int? Won { get; set; }

        [JsonProperty("lost")]
        public int? Lost { get; set; }

        /// <summary>
        /// Used as the service sends it and never recomputed from Won and Lost. For example, 6 won
        /// and 4 lost gives 0.6 or 60, depending on the service's scale.
        /// </summary>
        [JsonProperty("win_pct")]
        public double? WinPct { get; set; }

        [JsonProperty("total")]
        public int? Total { get; set; }

        /// <summary>
        /// Power-play split of the faceoff counts.
        /// </summary>
        [JsonProperty("powerplay")]
        public GameplayStatistics Powerplay { get; set; }

        [JsonProperty("shorthanded")]
        public GameplayStatistics Shorthanded { get; set; }

        [JsonProperty("evenstrength")]
        public GameplayStatistics Evenstrength { get; set; }

        /// <summary>
        /// FaceoffsZone object, containing information about faceoffs that took place in a specific zone of the ice.
        /// </summary>
        [JsonProperty("zones")]
        public List<Zone> Zones { get; set; }

        /// <summary>
        /// Zone breakdown per period, unlike Zones, which covers the whole game.
        /// </summary>
        [JsonProperty("periods")]
        public List<PeriodZones> Periods { get; set; }
    }
}
