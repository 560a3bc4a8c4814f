/*
 * Holds the name, id and jersey keys that Roster and Runner inherit, so those subclasses get these
 * JSON bindings without redeclaring them.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PlayerCommon
    {
        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Kept as a string rather than a number.
        /// </summary>
        [JsonProperty("jersey_number")]
        public string JerseyNumber { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("preferred_name")]
        public string PreferredName { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }
    }
}
