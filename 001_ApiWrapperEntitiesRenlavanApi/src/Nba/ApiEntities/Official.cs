/*
 * Describes one game official as read from JSON. Every field, including Experience and Number, is
 * a string, so these values are kept as text and are never converted to numbers here.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Official
    {
        [JsonProperty("assignment")]
        public string Assignment { get; set; }

        [JsonProperty("experience")]
        public string Experience { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }
    }
}
