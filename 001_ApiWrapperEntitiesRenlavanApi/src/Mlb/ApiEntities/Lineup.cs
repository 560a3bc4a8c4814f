/*
 * Holds one lineup entry tied to a player and a team by player_id and team_id, with order,
 * position, sequence and inning as nullable ints, so a missing key reads as null, not 0.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Lineup
    {
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("first_name")]
        public string FirstName { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("inning")]
        public int? Inning { get; set; }
        [JsonProperty("inning_half")]
        public string InningHalf { get; set; }
        /// <summary>
        /// jersey_number is kept as text, not a number.
        /// </summary>
        [JsonProperty("jersey_number")]
        public string JerseyNumber { get; set; }
        [JsonProperty("last_name")]
        public string LastName { get; set; }
        /// <summary>
        /// Position here is a nullable int, whereas PitcherOfRecord reads its position key as a
        /// string.
        /// </summary>
        [JsonProperty("order")]
        public int? Order { get; set; }
        [JsonProperty("player_id")]
        public string PlayerId { get; set; }
        [JsonProperty("position")]
        public int? Position { get; set; }
        [JsonProperty("preferred_name")]
        public string PreferredName { get; set; }
        /// <summary>
        /// sequence and sequence_number are distinct JSON keys on separate properties; neither is
        /// filled from the other.
        /// </summary>
        [JsonProperty("sequence")]
        public int? Sequence { get; set; }
        [JsonProperty("sequence_number")]
        public int? SequenceNumber { get; set; }
        [JsonProperty("team_id")]
        public string TeamId { get; set; }
    }
}
