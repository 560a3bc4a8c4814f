/*
 * Maps a player record from JSON, carrying identity, biography, counting figures and nested
 * seasons, splits, statistics, injuries and transactions in one type. Every property is bound by
 * an explicit JsonProperty key, so C# names can differ from keys, as with TeamDetailed. Value-type
 * fields are nullable and reference fields default to null, so a payload that carries only some
 * keys leaves the rest null. It repeats the six name and id keys of PlayerCommon instead of
 * inheriting them.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Player
    {
        [JsonProperty("active")]
        public bool? Active { get; set; }

        /// <summary>
        /// avg and whip are kept as text here, while Seasontd binds whip as double?, so the same
        /// key has different C# types across entities.
        /// </summary>
        [JsonProperty("avg")]
        public string Avg { get; set; }

        [JsonProperty("bat_hand")]
        public string BatHand { get; set; }

        [JsonProperty("birthcity")]
        public string Birthcity { get; set; }

        [JsonProperty("birthcountry")]
        public string Birthcountry { get; set; }

        /// <summary>
        /// Birthdate and ProDebut stay raw strings; unlike LastModified and Updated they are not
        /// parsed into DateTime.
        /// </summary>
        [JsonProperty("birthdate")]
        public string Birthdate { get; set; }

        [JsonProperty("birthstate")]
        public string Birthstate { get; set; }

        [JsonProperty("college")]
        public string College { get; set; }

        [JsonProperty("depth")]
        public int? Depth { get; set; }

        [JsonProperty("doubles")]
        public int? Doubles { get; set; }

        /// <summary>
        /// Uses DoubleWithDefault rather than double?, the same type Seasontd uses for its era key.
        /// </summary>
        [JsonProperty("era")]
        public DoubleWithDefault Era { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }

        [JsonProperty("games_completed")]
        public int? GamesCompleted { get; set; }

        [JsonProperty("games_lost")]
        public int? GamesLost { get; set; }

        [JsonProperty("games_saved")]
        public int? GamesSaved { get; set; }

        [JsonProperty("games_won")]
        public int? GamesWon { get; set; }

        [JsonProperty("h")]
        public int? H { get; set; }

        [JsonProperty("height")]
        public string Height { get; set; }

        [JsonProperty("high_school")]
        public string HighSchool { get; set; }

        [JsonProperty("hr")]
        public int? Hr { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Injuries and Transactions stay null, not empty, when their keys are missing, so check
        /// for null before iterating.
        /// </summary>
        [JsonProperty("injuries")]
        public List<Injury> Injuries { get; set; }

        [JsonProperty("jersey_number")]
        public string JerseyNumber { get; set; }

        /// <summary>
        /// Newtonsoft converts the JSON date value to DateTime; a null or missing value leaves
        /// null.
        /// </summary>
        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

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

        [JsonProperty("rank")]
        public int? Rank { get; set; }

        [JsonProperty("rbi")]
        public int? Rbi { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("runs")]
        public int? Runs { get; set; }

        [JsonProperty("sb")]
        public int? Sb { get; set; }

        [JsonProperty("seasons")]
        public List<Season> Seasons { get; set; }

        [JsonProperty("splits")]
        public Splits Splits { get; set; }

        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("strikeouts")]
        public int? Strikeouts { get; set; }

        [JsonProperty("suffix")]
        public string Suffix { get; set; }

        /// <summary>
        /// Bound to the key team although named TeamDetailed; serializing writes it back out under
        /// team.
        /// </summary>
        [JsonProperty("team")]
        public TeamDetailed TeamDetailed { get; set; }

        [JsonProperty("throw_hand")]
        public string ThrowHand { get; set; }

        [JsonProperty("transactions")]
        public List<Transaction> Transactions { get; set; }

        [JsonProperty("triples")]
        public int? Triples { get; set; }

        [JsonProperty("updated")]
        public DateTime? Updated { get; set; }

        [JsonProperty("weight")]
        public string Weight { get; set; }

        [JsonProperty("whip")]
        public string Whip { get; set; }
    }
}
