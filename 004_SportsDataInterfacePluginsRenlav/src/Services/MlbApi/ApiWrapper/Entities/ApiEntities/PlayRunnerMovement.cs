/*
 * Maps MLB API play-by-play JSON onto plain property bags that Newtonsoft.Json fills through the
 * JsonProperty key names. A play's movement, details, result, about, count and matchup, and each
 * pitch event, are separate classes that hold one another as nested properties. Most members start
 * with an empty string, 0, false or a new nested object, so when a key is missing the caller finds
 * a usable default instead of null. A JSON key set to an explicit null still replaces the default
 * reference, so nested objects are not guaranteed to be non-null.
 */
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities
{
    /// <summary>
    /// Every member here starts as null, and the flag and count are nullable, so a runner movement
    /// with no "isOut" or "outNumber" key stays distinguishable from false or 0.
    /// </summary>
    public class PlayRunnerMovement
    {
        [JsonProperty("start")]
        public string Start { get; set; } = null;

        [JsonProperty("end")]
        public string End { get; set; } = null;

        [JsonProperty("originBase")]
        public string OriginBase { get; set; } = null;

        [JsonProperty("outBase")]
        public string OutBase { get; set; } = null;

        [JsonProperty("isOut")]
        public bool? IsOut { get; set; } = null;

        /// <summary>
        /// Null when the key is absent, unlike the plain int counters in the other classes, which
        /// read 0.
        /// </summary>
        [JsonProperty("outNumber")]
        public int? OutNumber { get; set; } = null;
    }

    public class PlayRunnerDetails
    {
        [JsonProperty("movementReason")]
        public string MovementReason { get; set; } = null;

        /// <summary>
        /// Starts as an empty Person, so a missing "runner" key still gives a non-null object whose
        /// fields are unset.
        /// </summary>
        [JsonProperty("runner")]
        public Person Runner { get; set; } = new Person();

    }

    /// <summary>
    /// The score and RBI fields read 0 when their key is absent, so a missing score cannot be told
    /// apart from a real 0.
    /// </summary>
    public class PlayResult
    {
        [JsonProperty("type")]
        public string Type { get; set; } = string.Empty;

        [JsonProperty("event")]
        public string Event { get; set; } = string.Empty;

        [JsonProperty("eventType")]
        public string EventType { get; set; } = string.Empty;

        [JsonProperty("rbi")]
        public int RBI { get; set; } = 0;

        [JsonProperty("description")]
        public string Description { get; set; } = string.Empty;

        [JsonProperty("awayScore")]
        public int AwayScore { get; set; } = 0;

        [JsonProperty("homeScore")]
        public int HomeScore { get; set; } = 0;
    }

    public class PlayAbout
    {
        [JsonProperty("inning")]
        public int Inning { get; set; } = 0;

        [JsonProperty("halfInning")]
        public string HalfInning { get; set; } = string.Empty;

        /// <summary>
        /// False both when the key is false and when it is missing, so HalfInning is the only other
        /// field here that describes the half.
        /// </summary>
        [JsonProperty("isTopInning")]
        public bool IsTopInning { get; set; } = false;

        [JsonProperty("isComplete")]
        public bool IsComplete { get; set; } = false;

        [JsonProperty("isScoringPlay")]
        public bool IsScoringPlay { get; set; } = false;
    }

    /// <summary>
    /// Same three keys as PlayEventCount, but a separate type, so one cannot be assigned to the
    /// other.
    /// </summary>
    public class PlayCount
    {
        [JsonProperty("balls")]
        public int Balls { get; set; } = 0;

        [JsonProperty("strikes")]
        public int Strikes { get; set; } = 0;

        [JsonProperty("outs")]
        public int Outs { get; set; } = 0;
    }
    public class PlayMatchup
    {
        [JsonProperty("batter")]
        public Person Batter { get; set; } = new Person();

        [JsonProperty("pitcher")]
        public Person Pitcher { get; set; } = new Person();

        /// <summary>
        /// Typed as PlayerHandSide, while the pitcher inside PlayEvent.Defense carries its own
        /// pitchHand on PlayEventPitcher.
        /// </summary>
        [JsonProperty("pitchHand")]
        public PlayerHandSide PitchHand { get; set; } = new PlayerHandSide();
    }

    /// <summary>
    /// Each nested object is created up front, so a chain such as Details.Call.Code gives an empty
    /// string, not a null reference, for an event that lacks those keys.
    /// </summary>
    public class PlayEvent
    {
        [JsonProperty("type")]
        public string Type { get; set; } = string.Empty;

        [JsonProperty("pitchData")]
        public PlayEventPitchData PitchData { get; set; } = new PlayEventPitchData();

        [JsonProperty("details")]
        public PlayEventDetails Details { get; set; } = new PlayEventDetails();

        [JsonProperty("pitchNumber")]
        public int PitchNumber { get; set; } = 0;

        [JsonProperty("offense")]
        public PlayEventOffense Offense { get; set; } = new PlayEventOffense();

        [JsonProperty("defense")]
        public PlayEventDefense Defense { get; set; } = new PlayEventDefense();

        [JsonProperty("count")]
        public PlayEventCount Count { get; set; } = new PlayEventCount();
    }

    public class PlayEventPitchData
    {
        /// <summary>
        /// Both speeds read 0 when "pitchData" or the speed keys are absent, so 0 doubles as "no
        /// reading".
        /// </summary>
        [JsonProperty("startSpeed")]
        public double StartSpeed { get; set; } = 0;

        [JsonProperty("endSpeed")]
        public double EndSpeed { get; set; } = 0;
    }

    public class PlayEventCount
    {
        [JsonProperty("balls")]
        public int Balls { get; set; } = 0;

        [JsonProperty("strikes")]
        public int Strikes { get; set; } = 0;

        [JsonProperty("outs")]
        public int Outs { get; set; } = 0;
    }

    public class PlayEventDetails
    {
        [JsonProperty("isStrike")]
        public bool IsStrike { get; set; } = false;

        [JsonProperty("isBall")]
        public bool IsBall { get; set; } = false;

        [JsonProperty("awayScore")]
        public int AwayScore { get; set; } = 0;

        [JsonProperty("homeScore")]
        public int HomeScore { get; set; } = 0;

        [JsonProperty("isScoringPlay")]
        public bool IsScoringPlay { get; set; } = false;

        [JsonProperty("description")]
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Type and Call have identical code/description shapes but separate classes.
        /// </summary>
        [JsonProperty("type")]
        public PitchType Type { get; set; } = new PitchType();

        [JsonProperty("call")]
        public PitchCall Call { get; set; } = new PitchCall();
    }

    /// <summary>
    /// Adds "batSide" to whatever Person binds, so one offense.batter object fills both sets of
    /// keys.
    /// </summary>
    public class PlayEventBatter : Person
    {
        [JsonProperty("batSide")]
        public PlayerHandSide BatSide { get; set; } = new PlayerHandSide();
    }

    public class PlayEventPitcher : Person
    {
        [JsonProperty("pitchHand")]
        public PlayerHandSide PitchHand { get; set; } = new PlayerHandSide();
    }

    public class PlayEventOffense
    {
        [JsonProperty("batter")]
        public PlayEventBatter Batter { get; set; } = new PlayEventBatter();

        /// <summary>
        /// Each base starts as an empty Person, so an unoccupied base still yields an object and
        /// occupancy must be judged from its contents.
        /// </summary>
        [JsonProperty("first")]
        public Person First { get; set; } = new Person();

        [JsonProperty("second")]
        public Person Second { get; set; } = new Person();

        [JsonProperty("third")]
        public Person Third { get; set; } = new Person();
    }

    public class PlayEventDefense
    {
        [JsonProperty("pitcher")]
        public PlayEventPitcher Pitcher { get; set; } = new PlayEventPitcher();
    }

    public class PitchType
    {
        [JsonProperty("code")]
        public string Code { get; set; } = string.Empty;

        [JsonProperty("description")]
        public string Description { get; set; } = string.Empty;
    }

    public class PitchCall
    {
        [JsonProperty("code")]
        public string Code { get; set; } = string.Empty;

        [JsonProperty("description")]
        public string Description { get; set; } = string.Empty;
    }
}
