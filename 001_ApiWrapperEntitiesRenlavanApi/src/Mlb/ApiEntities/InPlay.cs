/*
 * Four nullable integer counters bound from JSON. An absent key is null, and summing them with +
 * yields null if any one is null.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class InPlay
    {
        [JsonProperty("flyball")]
        public int? Flyball { get; set; }

        [JsonProperty("groundball")]
        public int? Groundball { get; set; }

        [JsonProperty("linedrive")]
        public int? Linedrive { get; set; }

        [JsonProperty("popup")]
        public int? Popup { get; set; }
    }
}
