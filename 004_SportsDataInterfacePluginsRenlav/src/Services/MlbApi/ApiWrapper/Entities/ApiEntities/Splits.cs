/*
 * Maps a stats split entry from MLB API JSON: a player, their rank and a hitting block with
 * standard counters. Split holds SplitPlayer and SplitStats, which in turn hold SplitStatsHitting
 * and its standard and advanced parts, each created as a default so a missing key leaves an empty
 * object rather than null. Counters are ints that read 0 when absent. Rates such as average, OBP
 * and BABIP are kept as the JSON's string text, so any numeric use must parse them.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities
{
    public class Split
    {
        [JsonProperty("stats")]
        public SplitStats Stats { get; set; } = new SplitStats();

        [JsonProperty("player")]
        public SplitPlayer Player { get; set; } = new SplitPlayer();

        /// <summary>
        /// Kept as a string, so ordering splits by rank must parse it first; string comparison
        /// would put "10" before "2".
        /// </summary>
        [JsonProperty("rank")]
        public string Rank { get; set; } = string.Empty;
    }

    public class SplitPlayer
    {
        /// <summary>
        /// A string here, so it will not compare equal to an integer id held elsewhere without
        /// conversion.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        [JsonProperty("fullName")]
        public string FullName { get; set; } = string.Empty;

        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;

        [JsonProperty("firstName")]
        public string FirstName { get; set; } = string.Empty;

        [JsonProperty("lastName")]
        public string LastName { get; set; } = string.Empty;

        [JsonProperty("primaryPosition")]
        public SplitPlayerPosition PrimaryPosition { get; set; } = new SplitPlayerPosition();
    }

    /// <summary>
    /// Adds nothing to PlayerPosition; it binds the same code, name, type and abbreviation keys.
    /// </summary>
    public class SplitPlayerPosition : PlayerPosition
    {

    }

    public class PlayerPosition
    {
        [JsonProperty("code")]
        public string Code { get; set; } = string.Empty;

        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("type")]
        public string Type { get; set; } = string.Empty;

        [JsonProperty("abbreviation")]
        public string Abbreviation { get; set; } = string.Empty;
    }

    public class SplitStats
    {
        [JsonProperty("hitting")]
        public SplitStatsHitting Hitting { get; set; } = new SplitStatsHitting();
    }

    public class SplitStatsHitting
    {
        [JsonProperty("standard")]
        public SplitStatsHittingStandard Standard { get; set; } = new SplitStatsHittingStandard();

        [JsonProperty("advanced")]
        public SplitStatsHittingAdvanced Advanced { get; set; } = new SplitStatsHittingAdvanced();
    }

    /// <summary>
    /// Counting stats are ints that read 0 when missing; AVG, OBP, SLG, OPS, BABIP, stolen-base
    /// percentage, ground-to-air ratio and at-bats-per-home-run stay strings exactly as sent.
    /// </summary>
    public class SplitStatsHittingStandard
    {
        [JsonProperty("gamesPlayed")]
        public int GamesPlayed { get; set; } = 0;

        [JsonProperty("groundOuts")]
        public int GroundOuts { get; set; } = 0;

        [JsonProperty("airOuts")]
        public int AirOuts { get; set; } = 0;

        [JsonProperty("runs")]
        public int Runs { get; set; } = 0;

        [JsonProperty("doubles")]
        public int Doubles { get; set; } = 0;

        [JsonProperty("triples")]
        public int Triples { get; set; } = 0;

        [JsonProperty("homeRuns")]
        public int HomeRuns { get; set; } = 0;

        [JsonProperty("strikeOuts")]
        public int StrikeOuts { get; set; } = 0;

        [JsonProperty("baseOnBalls")]
        public int BaseOnBalls { get; set; } = 0;

        [JsonProperty("intentionalWalks")]
        public int IntentionalWalks { get; set; } = 0;

        [JsonProperty("hits")]
        public int Hits { get; set; } = 0;

        [JsonProperty("hitByPitch")]
        public int HitByPitch { get; set; } = 0;

        [JsonProperty("avg")]
        public string Avg { get; set; } = string.Empty;

        [JsonProperty("atBats")]
        public int AtBats { get; set; } = 0;

        [JsonProperty("obp")]
        public string OBP { get; set; } = string.Empty;

        /// <summary>
        /// Uppercase key, unlike "slg" in BattingStats; Newtonsoft falls back to case-insensitive
        /// matching when reading, so either spelling binds, but serializing writes "SLG" and "OPS".
        /// </summary>
        [JsonProperty("SLG")]
        public string SLG { get; set; } = string.Empty;

        [JsonProperty("OPS")]
        public string OPS { get; set; } = string.Empty;

        [JsonProperty("caughtStealing")]
        public int CaughtStealing { get; set; } = 0;

        [JsonProperty("stolenBases")]
        public int StolenBases { get; set; } = 0;

        [JsonProperty("stolenBasePercentage")]
        public string StolenBasePercentage { get; set; } = string.Empty;

        [JsonProperty("groundIntoDoublePlay")]
        public int GroundIntoDoublePlay { get; set; } = 0;

        [JsonProperty("groundIntoTriplePlay")]
        public int GroundIntoTriplePlay { get; set; } = 0;

        [JsonProperty("numberOfPitches")]
        public int NumberOfPitches { get; set; } = 0;

        [JsonProperty("plateAppearances")]
        public int PlateAppearances { get; set; } = 0;

        [JsonProperty("totalBases")]
        public int TotalBases { get; set; } = 0;

        [JsonProperty("rbi")]
        public int RBI { get; set; } = 0;

        [JsonProperty("leftOnBase")]
        public int LeftOnBase { get; set; } = 0;

        [JsonProperty("sacBunts")]
        public int SacBunts { get; set; } = 0;

        [JsonProperty("sacFlies")]
        public int SacFlies { get; set; } = 0;

        [JsonProperty("babip")]
        public string BABIP { get; set; } = string.Empty;

        /// <summary>
        /// Ratio kept as text; a value such as "1.25" must be parsed before comparing splits.
        /// </summary>
        [JsonProperty("groundOutsToAirouts")]
        public string GroundOutsToAirouts { get; set; } = string.Empty;

        [JsonProperty("catchersInterference")]
        public int CatchersInterference { get; set; } = 0;

        [JsonProperty("atBatsPerHomeRun")]
        public string AtBatsPerHomeRun { get; set; } = string.Empty;
    }

    /// <summary>
    /// Has no members, so whatever the "advanced" object contains is dropped on deserialization
    /// under Newtonsoft's default of ignoring unknown keys.
    /// </summary>
    public class SplitStatsHittingAdvanced
    {

    }
}
