/*
 * Holds one player's profile as read from JSON by Newtonsoft.Json through the JsonProperty key on
 * each property, with a list of Injury records attached. Most fields stay as strings, so nothing
 * is parsed or checked on the way in. Only ExpectedDate and Updated are typed as nullable
 * DateTime, and the deserializer parses those two.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class ExpectedPlayer
    {
        [JsonProperty("bat_hand")]
        public string BatHand { get; set; }

        [JsonProperty("birthcity")]
        public string Birthcity { get; set; }

        [JsonProperty("birthcountry")]
        public string Birthcountry { get; set; }

        /// <summary>
        /// Birthdate and ProDebut are plain strings, so their text is kept exactly as sent and
        /// cannot make deserialization fail. Callers must parse it themselves.
        /// </summary>
        [JsonProperty("birthdate")]
        public string Birthdate { get; set; }

        [JsonProperty("birthstate")]
        public string Birthstate { get; set; }

        [JsonProperty("college")]
        public string College { get; set; }

        [JsonProperty("expected_date")]
        public DateTime? ExpectedDate { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }

        [JsonProperty("height")]
        public string Height { get; set; }

        [JsonProperty("high_school")]
        public string HighSchool { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// This list is null rather than empty when the key is absent, so check for null before
        /// iterating.
        /// </summary>
        [JsonProperty("injuries")]
        public List<Injury> Injuries { get; set; }

        /// <summary>
        /// A string keeps the value as sent, so a number such as "07" stays "07" instead of
        /// becoming 7.
        /// </summary>
        [JsonProperty("jersey_number")]
        public string JerseyNumber { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("position")]
        public string Position { get; set; }

        [JsonProperty("preferred_name")]
        public string PreferredName { get; set; }

        [JsonProperty("primary_position")]
        public string PrimaryPosition { get; set; }

        [JsonProperty("pro_debut")]
        public string ProDebut { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("throw_hand")]
        public string ThrowHand { get; set; }

        [JsonProperty("updated")]
        public DateTime? Updated { get; set; }

        [JsonProperty("weight")]
        public string Weight { get; set; }


    }
}
