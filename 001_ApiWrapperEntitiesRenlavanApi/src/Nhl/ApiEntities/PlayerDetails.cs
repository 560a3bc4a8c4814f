/*
 * Adds biographical and draft fields to PlayerExtended. Height, Weight and RookieYear are nullable
 * integers and Birthdate stays a raw string, while Updated is parsed into a DateTime?, so an
 * unparsable updated value fails deserialization instead of staying text.
 */
using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PlayerDetails : PlayerExtended
    {
        [JsonProperty("abbr_name")]
        public string AbbrName { get; set; }

        [JsonProperty("height")]
        public int? Height { get; set; }

        [JsonProperty("weight")]
        public int? Weight { get; set; }

        [JsonProperty("college")]
        public string College { get; set; }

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
    }
}
