/*
 * Models one game as Newtonsoft.Json reads it, keyed by the JsonProperty strings. Play data can be
 * reached two ways: through the flat Events list here, or through Innings, whose Half entries each
 * hold their own Events. The two lists are bound separately, so one can be filled while the other
 * is null. Outcome, Final, Scoring and Pitching hold game-level data alongside.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Game
    {
        [JsonProperty("attendance")]
        public int? Attendance { get; set; }

        /// <summary>
        /// Each side appears twice, as a Team object here and as the AwayTeam string below; Home
        /// and HomeTeam work the same way. Each of the pair is read from its own key.
        /// </summary>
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

        /// <summary>
        /// Like every list here, this is null rather than empty when its key is missing, so a
        /// foreach needs a null check first.
        /// </summary>
        [JsonProperty("deleted_events")]
        public List<DeletedEvent> DeletedEvents { get; set; }

        [JsonProperty("double_header")]
        public bool? DoubleHeader { get; set; }

        [JsonProperty("duration")]
        public string Duration { get; set; }

        [JsonProperty("entry_mode")]
        public string EntryMode { get; set; }

        [JsonProperty("events")]
        public List<Event> Events { get; set; }

        [JsonProperty("final")]
        public Final Final { get; set; }

        [JsonProperty("game_number")]
        public int? GameNumber { get; set; }

        [JsonProperty("home")]
        public Team Home { get; set; }

        [JsonProperty("home_team")]
        public string HomeTeam { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("innings")]
        public List<Inning> Innings { get; set; }

        [JsonProperty("officials")]
        public List<Official> Officials { get; set; }

        [JsonProperty("outcome")]
        public GameOutcome Outcome { get; set; }

        [JsonProperty("pitching")]
        public Pitching Pitching { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("rescheduled")]
        public List<Rescheduled> Rescheduled { get; set; }

        [JsonProperty("scheduled")]
        public DateTime? Scheduled { get; set; }

        [JsonProperty("scoring")]
        public Scoring Scoring { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("time_zones")]
        public TimeZones TimeZones { get; set; }

        [JsonProperty("venue")]
        public Venue Venue { get; set; }

        [JsonProperty("weather")]
        public Weather Weather { get; set; }

        [JsonProperty("season_id")]
        public string SeasonId { get; set; }

        [JsonProperty("split_squad")]
        public bool? SplitSquad { get; set; }

        [JsonProperty("season_type")]
        public string SeasonType { get; set; }

        /// <summary>
        /// This is a nullable int, so an absent year is null. Arithmetic on it is lifted:
        /// SeasonYear + 1 is null, not 1, when the key was missing.
        /// </summary>
        [JsonProperty("season_year")]
        public int? SeasonYear { get; set; }
    }
}
