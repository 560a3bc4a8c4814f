/*
 * Holds one period of play-by-play data: identifying id, sequence, number and type, a
 * PlayByPlayScoring pair for home and away, and the Event list in the order of the JSON array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PlayByPlayPeriod
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("sequence")]
        public int? Sequence { get; set; }

        [JsonProperty("number")]
        public int? Number { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("scoring")]
        public PlayByPlayScoring PlayByPlayScoring { get; set; }

        [JsonProperty("events")]
        public List<Event> Events { get; set; }
    }
}
