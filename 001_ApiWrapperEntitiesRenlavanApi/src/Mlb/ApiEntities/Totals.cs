/*
 * Groups three nested objects: splits, statcast metrics and statistics, each null when its key is
 * absent.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    using Newtonsoft.Json;
    public partial class Totals
    {
        [JsonProperty("splits")]
        public Splits Splits { get; set; }

        [JsonProperty("statcast_metrics")]
        public StatcastMetrics StatcastMetrics { get; set; }

        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }
    }
}
