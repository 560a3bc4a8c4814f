/*
 * Wraps a game header bound from JSON and nests a full Game under the "game" key. Many fields,
 * such as teams, venue, status and schedule, therefore exist both here and on the inner Game, and
 * each copy is bound separately. Only PsGame, PsRound and Tbd have no counterpart on Game.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class GameData
    {
        [JsonProperty("attendance")]
        public int? Attendance { get; set; }

        [JsonProperty("away")]
        public Team Away { get; set; }

        [JsonProperty("away_team")]
        public string AwayTeam { get; set; }

        [JsonProperty("broadcast")]
        public Broadcast Broadcast { get; set; }

        [JsonProperty("coverage")]
        public string Coverage { get; set; }

        [JsonProperty("day_night")]
        public string DayNight { get; set; }

        [JsonProperty("double_header")]
        public bool? DoubleHeader { get; set; }

        [JsonProperty("duration")]
        public string Duration { get; set; }

        [JsonProperty("entry_mode")]
        public string EntryMode { get; set; }

        /// <summary>
        /// This is null when the "game" key is absent, so use ?. before reaching into its Events or
        /// Innings.
        /// </summary>
        [JsonProperty("game")]
        public Game Game { get; set; }

        [JsonProperty("game_number")]
        public int? GameNumber { get; set; }

        [JsonProperty("home")]
        public Team Home { get; set; }

        [JsonProperty("home_team")]
        public string HomeTeam { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// PsGame and PsRound are strings, so their text is kept as sent, with no numeric parsing.
        /// </summary>
        [JsonProperty("ps_game")]
        public string PsGame { get; set; }

        [JsonProperty("ps_round")]
        public string PsRound { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("rescheduled")]
        public List<Rescheduled> Rescheduled { get; set; }

        [JsonProperty("scheduled")]
        public DateTime? Scheduled { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Nullable bool: true, false, or null when the key is missing.
        /// </summary>
        [JsonProperty("tbd")]
        public bool? Tbd { get; set; }

        [JsonProperty("venue")]
        public Venue Venue { get; set; }
    }
}
