/*
 * Describes one participant entry: a name, nullable Seed and Record integers, and nested
 * TeamCommon, Division and Source objects, each null when its key is absent.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class Participant
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("seed")]
        public int? Seed { get; set; }

        [JsonProperty("record")]
        public int? Record { get; set; }

        [JsonProperty("team")]
        public TeamCommon Team { get; set; }

        [JsonProperty("division")]
        public Division Division { get; set; }

        [JsonProperty("source")]
        public Source Source { get; set; }
    }
}
