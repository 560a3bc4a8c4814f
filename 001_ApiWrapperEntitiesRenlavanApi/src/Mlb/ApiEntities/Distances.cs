/*
 * Json.NET fills each of the five nullable ints from its matching key; an omitted key leaves null,
 * so null means unreported, not zero.
 */
using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Outfield fence distances of a ballpark, in feet.
    /// </summary>
    public class Distances
    {
        [JsonProperty("lf")]
        public int? Lf { get; set; }

        [JsonProperty("lcf")]
        public int? Lcf { get; set; }

        [JsonProperty("cf")]
        public int? Cf { get; set; }

        [JsonProperty("rcf")]
        public int? Rcf { get; set; }

        [JsonProperty("rf")]
        public int? Rf { get; set; }
    }
}
