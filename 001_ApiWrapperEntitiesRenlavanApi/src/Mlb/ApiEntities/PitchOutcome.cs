/*
 * Deserializes a desc and id string pair from JSON; both stay null when their keys are missing.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PitchOutcome
    {
        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
