/*
 * Holds a pitch breakdown read by Newtonsoft.Json: one StatisticsOverall summary plus a list of
 * PitchType entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PitchMetrics
    {
        [JsonProperty("overall")]
        public StatisticsOverall Overall { get; set; }

        /// <summary>
        /// Null, not empty, when the pitch_types key is absent.
        /// </summary>
        [JsonProperty("pitch_types")]
        public List<PitchType> PitchTypes { get; set; }
    }
}
