/*
 * Pairs a name and an integer record with a detailed team entity read from the JSON key team.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Participant
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("record")]
        public int? Record { get; set; }
        [JsonProperty("team")]
        public TeamDetailed TeamDetailed { get; set; }
    }
}
