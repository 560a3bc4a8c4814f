using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Danger object, describing the probability that an attempt taken at that position will result in a goal. May contain zero or more occurences of the statistics_in_zone object. Available only for the NHL realtime API connectors.
    /// </summary>
    public class DangerZones
    {
        /// <summary>
        /// Each band is null when the response has no entry for it, so a reader must check all
        /// three.
        /// </summary>
        [JsonProperty("danger_high")]
        public StatisticsInZone DangerHigh { get; set; }

        [JsonProperty("danger_medium")]
        public StatisticsInZone DangerMedium { get; set; }

        /// <summary>
        /// Low band. Together with the medium and high bands it covers the three danger levels.
        /// </summary>
        [JsonProperty("danger_low")]
        public StatisticsInZone DangerLow { get; set; }
    }
}
