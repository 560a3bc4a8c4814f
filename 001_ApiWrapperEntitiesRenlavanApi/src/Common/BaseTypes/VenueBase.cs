/*
 * Venue fields shared by derived venue types: id, name, capacity, address parts and a nested
 * location. The Mlb Venue extends this class with layout and stat fields.
 */
namespace ApiWrapper.Entities.RenlavanApi.Common.BaseTypes
{
    using Newtonsoft.Json;
    public partial class VenueBase
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Capacity is nullable, so a missing or null value reads as null, not 0.
        /// </summary>
        [JsonProperty("capacity")]
        public int? Capacity { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("zip")]
        public string Zip { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("location")]
        public LocationBase Location { get; set; }
    }
}
