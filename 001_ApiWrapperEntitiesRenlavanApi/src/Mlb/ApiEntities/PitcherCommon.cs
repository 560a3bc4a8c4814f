/*
 * Adds win, loss and era to the common player entity, with era as a DoubleWithDefault; Pitcher
 * does not derive from this class.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PitcherCommon : PlayerCommon
    {
        [JsonProperty("era")]
        public DoubleWithDefault Era { get; set; }
        [JsonProperty("loss")]
        public int? Loss { get; set; }
        [JsonProperty("win")]
        public int? Win { get; set; }
    }
}
