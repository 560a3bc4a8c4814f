using System.Collections.Generic;
using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// One plate appearance: the hitter, the pitcher and the pitch events that make it up.
    /// </summary>
    public class AtBat
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("hitter_id")]
        public string HitterId { get; set; }

        [JsonProperty("pitcher_id")]
        public string PitcherId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("sequence_number")]
        public int? SequenceNumber { get; set; }

        [JsonProperty("hitter")]
        public Hitter Hitter { get; set; }

        [JsonProperty("events")]
        public List<Event> Events { get; set; }
    }
}
