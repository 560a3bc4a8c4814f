/*
 * Describes a participant's source entry by id, title, round and outcome, with Outcome kept as
 * free text.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Source
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("round")]
        public int? Round { get; set; }

        [JsonProperty("outcome")]
        public string Outcome { get; set; }
    }
}
