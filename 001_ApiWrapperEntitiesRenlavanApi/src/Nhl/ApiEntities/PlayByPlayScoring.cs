/*
 * Splits a period's scoring into home and away TeamExtended records, read from the keys of those
 * names.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PlayByPlayScoring
    {
        [JsonProperty("home")]
        public TeamExtended Home { get; set; }

        [JsonProperty("away")]
        public TeamExtended Away { get; set; }
    }
}
