using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Point</summary>
    public class Point {
        /// <summary>Attribute id</summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>Attribute full_name</summary>
        [JsonProperty("full_name")]
        public string FullName { get; set; }

        /// <summary>Attribute first_name</summary>
        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        /// <summary>Attribute last_name</summary>
        [JsonProperty("last_name")]
        public string LastName { get; set; }

        /// <summary>Attribute handedness</summary>
        [JsonProperty("handedness")]
        public string Handedness { get; set; }

        /// <summary>Attribute position</summary>
        [JsonProperty("position")]
        public string Position { get; set; }

        /// <summary>Attribute primary_position</summary>
        [JsonProperty("primary_position")]
        public string PrimaryPosition { get; set; }

        /// <summary>Attribute jersey_number</summary>
        [JsonProperty("jersey_number")]
        public string JerseyNumber { get; set; }

        /// <summary>Attribute sr_id</summary>
        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        /// <summary>Attribute reference</summary>
        [JsonProperty("reference")]
        public string Reference { get; set; }

        /// <summary>Entity statistics</summary>
        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        /// <summary>Entity time_on_ice</summary>
        [JsonProperty("time_on_ice")]
        public TimeOnIce TimeOnIce { get; set; }

    }
}
