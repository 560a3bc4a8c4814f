/*
 * Maps one play-by-play record from the feed's JSON onto an object graph through Newtonsoft.Json,
 * with each property bound to a snake_case key by its JsonProperty attribute. Only the attribute
 * string has to match the feed; the C# name does not. A Game holds these records in its Events
 * list, and each Half holds them too. The nested lists (Homeruns, HitByPitches, Runners and the
 * rest) reuse the entity classes beside this one. The class has no methods, and values arrive only
 * through its public setters, which the deserializer calls.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Event
    {

        [JsonProperty("at_bat")]
        public AtBat AtBat { get; set; }

        [JsonProperty("count")]
        public Count Count { get; set; }

        /// <summary>
        /// Nullable value types let a missing or null key come through as null instead of
        /// DateTime.MinValue or 0, so callers can tell an absent value from a real one. Check
        /// HasValue before reading Value, which throws InvalidOperationException on null.
        /// </summary>
        [JsonProperty("created_at")]
        public DateTime? CreatedAt { get; set; }

        /// <summary>
        /// The property name differs from its key. Renaming DoublesData keeps the JSON binding
        /// intact, but editing the "doubles" string breaks it, and the list then stays null.
        /// </summary>
        [JsonProperty("doubles")]
        public List<DoublesData> DoublesData { get; set; }

        [JsonProperty("fielders")]
        public List<Fielder> Fielders { get; set; }

        [JsonProperty("flags")]
        public Flags Flags { get; set; }

        [JsonProperty("hit_by_pitches")]
        public List<HitByPitch> HitByPitches { get; set; }

        [JsonProperty("hit_location")]
        public string HitLocation { get; set; }

        [JsonProperty("hitter")]
        public Hitter Hitter { get; set; }

        /// <summary>
        /// The hitter appears twice, as this plain id and inside the Hitter object. The two are
        /// bound from separate keys, so either can be null while the other is set.
        /// </summary>
        [JsonProperty("hitter_id")]
        public string HitterId { get; set; }

        [JsonProperty("hitter_outcome")]
        public string HitterOutcome { get; set; }

        [JsonProperty("hit_type")]
        public string HitType { get; set; }

        [JsonProperty("homeruns")]
        public List<Homerun> Homeruns { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("inning")]
        public int? Inning { get; set; }

        [JsonProperty("inning_half")]
        public string InningHalf { get; set; }

        [JsonProperty("intentional_walks")]
        public List<IntentionalWalk> IntentionalWalks { get; set; }

        [JsonProperty("lineup")]
        public Lineup Lineup { get; set; }

        [JsonProperty("mlb_hit_data")]
        public MlbHitData MlbHitData { get; set; }

        [JsonProperty("mlb_pitch_data")]
        public MlbPitchData MlbPitchData { get; set; }

        [JsonProperty("official")]
        public bool? Official { get; set; }

        [JsonProperty("outcome_id")]
        public string OutcomeId { get; set; }

        [JsonProperty("pitcher")]
        public Pitcher Pitcher { get; set; }

        [JsonProperty("pitcher_id")]
        public string PitcherId { get; set; }

        [JsonProperty("runners")]
        public List<Runner> Runners { get; set; }

        [JsonProperty("sequence_number")]
        public int? SequenceNumber { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("stolen_bases")]
        public List<StolenBase> StolenBases { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("wall_clock")]
        public WallClock WallClock { get; set; }

        // ERRORS
        [JsonProperty("errors")]
        public List<Error> Errors { get; set; }

        [JsonProperty("caught_stealing")]
        public List<CaughtStealing> CaughtStealing { get; set; }

        [JsonProperty("pickoffs")]
        public List<Pickoff> Pickoffs { get; set; }

        [JsonProperty("double_plays")]
        public List<DoublePlay> DoublePlays { get; set; }
    }
}
