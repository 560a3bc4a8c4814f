/*
 * Holds a player's profile, status flags and nested statistics as deserialized by Json.NET.
 * Identity and bio fields are strings. LastModified and Updated are DateTime values that Json.NET
 * parses from the JSON text, while Birthdate stays a raw string. Season figures arrive through
 * Totals, Averages and Splits, and game figures through Statistics. Played, Active, OnCourt and
 * Starter are nullable, so a missing key is not read as false.
 */
using System;
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Player
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }

        /// <summary>
        /// LastModified is parsed into a DateTime during deserialization, so a value Json.NET
        /// cannot read as a date makes the whole read fail.
        /// </summary>
        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        [JsonProperty("sr_id")]
        public string SrId { get; set; }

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

        /// <summary>
        /// JerseyNumber is a string, so it keeps the value as text and is never compared
        /// numerically here.
        /// </summary>
        [JsonProperty("jersey_number")]
        public string JerseyNumber { get; set; }

        [JsonProperty("total")]
        public Totals Totals { get; set; }

        [JsonProperty("average")]
        public Averages Averages { get; set; }

        [JsonProperty("name_suffix")]
        public string NameSuffix { get; set; }

        [JsonProperty("splits")]
        public List<Split> Splits { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("abbr_name")]
        public string AbbrName { get; set; }

        /// <summary>
        /// Height and Weight are bare integers; their units come from the feed and are not
        /// converted here.
        /// </summary>
        [JsonProperty("height")]
        public int? Height { get; set; }

        [JsonProperty("weight")]
        public int? Weight { get; set; }

        [JsonProperty("experience")]
        public string Experience { get; set; }

        [JsonProperty("college")]
        public string College { get; set; }

        [JsonProperty("high_school")]
        public string HighSchool { get; set; }

        [JsonProperty("birth_place")]
        public string BirthPlace { get; set; }

        [JsonProperty("birthdate")]
        public string Birthdate { get; set; }

        [JsonProperty("updated")]
        public DateTime? Updated { get; set; }

        [JsonProperty("rookie_year")]
        public int? RookieYear { get; set; }

        [JsonProperty("draft")]
        public Draft Draft { get; set; }

        [JsonProperty("injuries")]
        public List<Injury> Injuries { get; set; }

        [JsonProperty("transfers")]
        public List<Transfer> Transfers { get; set; }

        [JsonProperty("played")]
        public bool? Played { get; set; }

        [JsonProperty("active")]
        public bool? Active { get; set; }

        [JsonProperty("on_court")]
        public bool? OnCourt { get; set; }

        /// <summary>
        /// The type is written as Statistics.Statistics because the imported Statistics namespace
        /// would otherwise be found instead of the class of that name.
        /// </summary>
        [JsonProperty("statistics")]
        public Statistics.Statistics Statistics { get; set; }

        [JsonProperty("starter")]
        public bool? Starter { get; set; }

        [JsonProperty("not_playing_reason")]
        public string NotPlayingReason { get; set; }

        [JsonProperty("not_playing_description")]
        public string NotPlayingDescription { get; set; }
    }
}
