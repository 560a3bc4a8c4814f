/*
 * Wraps a single TeamExtended read from the team key.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class InPenalty
    {
        [JsonProperty("team")]
        public TeamExtended Team { get; set; }
    }
}
