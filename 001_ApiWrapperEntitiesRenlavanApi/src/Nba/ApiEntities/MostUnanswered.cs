/*
 * Records the longest unanswered scoring run and the score on each side, all as nullable integers
 * mapped from JSON.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class MostUnanswered
    {
        [JsonProperty("points")]
        public int? Points { get; set; }

        [JsonProperty("own_score")]
        public int? OwnScore { get; set; }

        [JsonProperty("opp_score")]
        public int? OppScore { get; set; }
    }
}
