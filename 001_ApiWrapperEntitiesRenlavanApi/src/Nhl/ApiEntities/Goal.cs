/*
 * Describes one entry of the goals list in Leaders: a player's identity and position fields plus
 * nested Statistics and TimeOnIce objects. All scalar fields are strings, JerseyNumber included,
 * so numeric comparisons need explicit parsing.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class Goal
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("handedness")]
        public string Handedness { get; set; }

        [JsonProperty("position")]
        public string Position { get; set; }

        [JsonProperty("primary_position")]
        public string PrimaryPosition { get; set; }

        [JsonProperty("jersey_number")]
        public string JerseyNumber { get; set; }

        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        /// <summary>
        /// Nested objects stay null when their key is absent, so check them before reading their
        /// counters.
        /// </summary>
        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        [JsonProperty("time_on_ice")]
        public TimeOnIce TimeOnIce { get; set; }
    }
}
