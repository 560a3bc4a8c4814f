/*
 * Holds an official's identity and role from JSON, all as strings; full_name is read as its own
 * key rather than built from the first and last names.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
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
    }
}
