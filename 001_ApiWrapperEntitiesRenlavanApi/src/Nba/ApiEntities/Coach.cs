/*
 * Holds one coach's identity and role as plain strings read from the JSON keys in the attributes;
 * nothing is parsed or checked.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    /// <summary>
    /// A coach of a team.
    /// </summary>
    public class Coach
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        /// <summary>
        /// Position stays the feed's text, so any value is accepted.
        /// </summary>
        [JsonProperty("position")]
        public string Position { get; set; }
    }
}
