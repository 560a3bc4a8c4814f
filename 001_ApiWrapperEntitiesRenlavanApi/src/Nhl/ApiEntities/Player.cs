/*
 * Base player identity, used directly by Leader and extended by PlayerExtended and its subclasses.
 * Every field is a string, JerseyNumber included, and SrId and Id arrive under separate keys, so
 * code that matches players must pick one identifier and use it consistently.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class Player
    {
        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }

        [JsonProperty("jersey_number")]
        public string JerseyNumber { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("position")]
        public string Position { get; set; }

        [JsonProperty("primary_position")]
        public string PrimaryPosition { get; set; }
    }
}
