using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Assist object, containing information about a player that assisted on a goal.
    /// </summary>
    public class Assist
    {
        /// <summary>
        /// Player ID.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Player's full name.
        /// </summary>
        [JsonProperty("full_name")]
        public string FullName { get; set; }

        /// <summary>
        /// Player's first name.
        /// </summary>
        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        /// <summary>
        /// Player's last name.
        /// </summary>
        [JsonProperty("last_name")]
        public string LastName { get; set; }

        /// <summary>
        /// Player's handedness.
        /// </summary>
        [JsonProperty("handedness")]
        public string Handedness { get; set; }

        /// <summary>
        /// Player's position as held in current state.
        /// </summary>
        [JsonProperty("position")]
        public string Position { get; set; }

        /// <summary>
        /// Player's primary position.
        /// </summary>
        [JsonProperty("primary_position")]
        public string PrimaryPosition { get; set; }

        /// <summary>
        /// Player's jersey number.
        /// </summary>
        [JsonProperty("jersey_number")]
        public string JerseyNumber { get; set; }

        /// <summary>
        /// Player's RenlaVan ID.
        /// </summary>
        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        /// <summary>
        /// Player's reference ID as provided by the data producer.
        /// </summary>
        [JsonProperty("reference")]
        public string Reference { get; set; }

        /// <summary>
        /// Statistics and TimeOnIce give an assist entry the same per-player figures as a full
        /// player record. Both are null when the event data omits them.
        /// </summary>
        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        /// <summary>
        /// A nested object, not a duration string, so it is deserialized through the TimeOnIce
        /// type.
        /// </summary>
        [JsonProperty("time_on_ice")]
        public TimeOnIce TimeOnIce { get; set; }
    }
}
