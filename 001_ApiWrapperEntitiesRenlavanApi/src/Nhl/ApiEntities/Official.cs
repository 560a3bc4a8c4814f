/*
 * Describes one game official. All seven fields are strings, Experience and Number included, so
 * ordering by either needs parsing first; missing keys leave null.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class Official
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }

        [JsonProperty("assignment")]
        public string Assignment { get; set; }

        [JsonProperty("experience")]
        public string Experience { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }
    }
}
