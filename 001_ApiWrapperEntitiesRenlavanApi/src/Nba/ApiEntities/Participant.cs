/*
 * Describes a series participant with name, seed and record, plus nested Team and Source objects.
 * Record here is a single nullable integer, unlike the separate Record class with wins and losses.
 */
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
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
        public Team Team { get; set; }

        [JsonProperty("source")]
        public Source Source { get; set; }
    }
}
