/*
 * Maps a player's batting and pitching stat blocks from MLB API JSON into two flat classes held by
 * Stats. Both blocks are created as defaults, so a response carrying only one of "batting" or
 * "pitching" still yields an empty object for the other, with 0 counters and empty strings.
 * Counting stats are ints; averages, percentages, ERA, WHIP, innings pitched and per-nine rates
 * are strings taken verbatim from the JSON. The code does no arithmetic or validation, so derived
 * values such as ERA are never recomputed from the counters and may disagree with them if the
 * source does.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities
{
    /// <summary>
    /// A missing "batting" or "pitching" key leaves the default instance, so a 0 in GamesPlayed is
    /// the only sign that the block was empty.
    /// </summary>
    public class Stats
    {
        [JsonProperty("batting")]
        public BattingStats Batting { get; set; } = new BattingStats();

        [JsonProperty("pitching")]
        public PitchingStats Pitching { get; set; } = new PitchingStats();
    }

    /// <summary>
    /// Mostly the same keys as SplitStatsHittingStandard but a separate type, with "flyOuts" and
    /// "pickoffs" here and "airOuts" and "numberOfPitches" there.
    /// </summary>
    public class BattingStats
    {
        [JsonProperty("gamesPlayed")]
        public int GamesPlayed { get; set; } = 0;

        [JsonProperty("flyOuts")]
        public int FlyOuts { get; set; } = 0;

        [JsonProperty("groundOuts")]
        public int GroundOuts { get; set; } = 0;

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

        /// <summary>
        /// Left as the API's text; comparing two averages as strings ranks them by characters, not
        /// by value.
        /// </summary>
        [JsonProperty("avg")]
        public string AVG { get; set; } = string.Empty;

        [JsonProperty("atBats")]
        public int AtBats { get; set; } = 0;

        [JsonProperty("obp")]
        public string OBP { get; set; } = string.Empty;

        /// <summary>
        /// Lowercase key here, while the split class uses "SLG" and "OPS"; reading binds either
        /// way, but writing uses this spelling.
        /// </summary>
        [JsonProperty("slg")]
        public string SLG { get; set; } = string.Empty;

        [JsonProperty("ops")]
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

        [JsonProperty("catchersInterference")]
        public int CatchersInterference { get; set; } = 0;

        [JsonProperty("pickoffs")]
        public int Pickoffs { get; set; } = 0;

        /// <summary>
        /// Text because the value may be a fraction; parse it before doing arithmetic.
        /// </summary>
        [JsonProperty("atBatsPerHomeRun")]
        public string AtBatsPerHomeRun { get; set; } = string.Empty;
    }

    /// <summary>
    /// Holds both counts and rates for one pitcher; nothing ties Wins and Losses to WinPercentage,
    /// or Outs to InningsPitched, so each is read independently.
    /// </summary>
    public class PitchingStats
    {
        [JsonProperty("gamesPlayed")]
        public int GamesPlayed { get; set; } = 0;

        [JsonProperty("gamesStarted")]
        public int GamesStarted { get; set; } = 0;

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

        [JsonProperty("atBats")]
        public int AtBats { get; set; } = 0;

        [JsonProperty("obp")]
        public string OBP { get; set; } = string.Empty;

        [JsonProperty("caughtStealing")]
        public int CaughtStealing { get; set; } = 0;

        [JsonProperty("stolenBases")]
        public int StolenBases { get; set; } = 0;

        [JsonProperty("stolenBasePercentage")]
        public string StolenBasePercentage { get; set; } = string.Empty;

        [JsonProperty("numberOfPitches")]
        public int NumberOfPitches { get; set; } = 0;

        /// <summary>
        /// Kept as text; parse it before sorting or averaging, since string order differs from
        /// numeric order.
        /// </summary>
        [JsonProperty("era")]
        public string ERA { get; set; } = string.Empty;

        /// <summary>
        /// A string, so summing innings across records means parsing the text first.
        /// </summary>
        [JsonProperty("inningsPitched")]
        public string InningsPitched { get; set; } = string.Empty;

        [JsonProperty("wins")]
        public int Wins { get; set; } = 0;

        [JsonProperty("losses")]
        public int Losses { get; set; } = 0;

        [JsonProperty("saves")]
        public int Saves { get; set; } = 0;

        [JsonProperty("saveOpportunities")]
        public int SaveOpportunities { get; set; } = 0;

        [JsonProperty("holds")]
        public int Holds { get; set; } = 0;

        [JsonProperty("blownSaves")]
        public int BlownSaves { get; set; } = 0;

        [JsonProperty("earnedRuns")]
        public int EarnedRuns { get; set; } = 0;

        [JsonProperty("whip")]
        public string WHIP { get; set; } = string.Empty;

        [JsonProperty("battersFaced")]
        public int BattersFaced { get; set; } = 0;

        /// <summary>
        /// Int counter of outs recorded, separate from the InningsPitched text, with no check that
        /// the two match.
        /// </summary>
        [JsonProperty("outs")]
        public int Outs { get; set; } = 0;

        [JsonProperty("gamesPitched")]
        public int GamesPitched { get; set; } = 0;

        [JsonProperty("completeGames")]
        public int CompleteGames { get; set; } = 0;

        [JsonProperty("shutouts")]
        public int Shutouts { get; set; } = 0;

        /// <summary>
        /// Bound from "pitchesThrown", a separate key from "numberOfPitches"; each reads 0 on its
        /// own when absent.
        /// </summary>
        [JsonProperty("pitchesThrown")]
        public int PitchesThrown { get; set; } = 0;

        [JsonProperty("balls")]
        public int Balls { get; set; } = 0;

        [JsonProperty("strikes")]
        public int Strikes { get; set; } = 0;

        [JsonProperty("strikePercentage")]
        public string StrikePercentage { get; set; } = string.Empty;

        [JsonProperty("hitBatsmen")]
        public int HitBatsmen { get; set; } = 0;

        [JsonProperty("balks")]
        public int Balks { get; set; } = 0;

        [JsonProperty("wildPitches")]
        public int WildPitches { get; set; } = 0;

        [JsonProperty("pickoffs")]
        public int Pickoffs { get; set; } = 0;

        [JsonProperty("groundOutsToAirouts")]
        public string GroundOutsToAirouts { get; set; } = string.Empty;

        [JsonProperty("rbi")]
        public int RBI { get; set; } = 0;

        /// <summary>
        /// Text such as a three-decimal rate; 0 wins and 0 losses give whatever string the source
        /// sends, not a value computed here.
        /// </summary>
        [JsonProperty("winPercentage")]
        public string WinPercentage { get; set; } = string.Empty;

        [JsonProperty("pitchesPerInning")]
        public string PitchesPerInning { get; set; } = string.Empty;

        [JsonProperty("gamesFinished")]
        public int GamesFinished { get; set; } = 0;

        [JsonProperty("strikeoutWalkRatio")]
        public string StrikeoutWalkRatio { get; set; } = string.Empty;

        /// <summary>
        /// The per-nine-innings rates are strings, so a reader must parse each before comparing
        /// pitchers.
        /// </summary>
        [JsonProperty("strikeoutsPer9Inn")]
        public string StrikeoutsPer9Inn { get; set; } = string.Empty;

        [JsonProperty("walksPer9Inn")]
        public string WalksPer9Inn { get; set; } = string.Empty;

        [JsonProperty("hitsPer9Inn")]
        public string HitsPer9Inn { get; set; } = string.Empty;

        [JsonProperty("runsScoredPer9")]
        public string RunsScoredPer9 { get; set; } = string.Empty;

        [JsonProperty("homeRunsPer9")]
        public string HomeRunsPer9 { get; set; } = string.Empty;

        /// <summary>
        /// InheritedRunnersScored is a separate counter read from its own key; the code does not
        /// keep it at or below this value.
        /// </summary>
        [JsonProperty("inheritedRunners")]
        public int InheritedRunners { get; set; } = 0;

        [JsonProperty("inheritedRunnersScored")]
        public int InheritedRunnersScored { get; set; } = 0;

        [JsonProperty("catchersInterference")]
        public int CatchersInterference { get; set; } = 0;

        [JsonProperty("sacBunts")]
        public int SacBunts { get; set; } = 0;

        [JsonProperty("sacFlies")]
        public int SacFlies { get; set; } = 0;
    }
}
