/*
 * Summarizes a set of values as count, average, maximum and minimum; count is an int, the other
 * three doubles, and any missing key stays null.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class NumericalStatistics
    {
        [JsonProperty("avg")]
        public double? Avg { get; set; }
        [JsonProperty("count")]
        public int? Count { get; set; }
        [JsonProperty("max")]
        public double? Max { get; set; }
        [JsonProperty("min")]
        public double? Min { get; set; }
    }
}
