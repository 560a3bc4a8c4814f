/*
 * Gathers one instance of every NHL response type under a single object. Each JSON key is spelled
 * exactly like its type name in PascalCase, not in the snake_case used inside the responses.
 * Deserializing a document fills only the keys it contains and leaves the others null, so one file
 * can carry any subset of responses. The property types come from the common and NHL response
 * namespaces that are imported here.
 */
using ApiWrapper.Entities.RenlavanApi.Common.Responses;
using ApiWrapper.Entities.RenlavanApi.Nhl.Responses;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl
{
    public class Root
    {
        [JsonProperty("DailyChangeLog")]
        public DailyChangeLog DailyChangeLog { get; set; }

        [JsonProperty("DailySchedule")]
        public DailySchedule DailySchedule { get; set; }

        [JsonProperty("DailyTransfers")]
        public DailyTransfers DailyTransfers { get; set; }

        [JsonProperty("DepthCharts")]
        public DepthCharts DepthCharts { get; set; }

        /// <summary>
        /// Game-level responses such as faceoffs and time on ice sit next to the league and season
        /// responses without any grouping; their order here does not affect deserialization.
        /// </summary>
        [JsonProperty("GameFaceoffs")]
        public GameFaceoffs GameFaceoffs { get; set; }

        [JsonProperty("GameTimeOnIce")]
        public GameTimeOnIce GameTimeOnIce { get; set; }

        [JsonProperty("Injuries")]
        public Injuries Injuries { get; set; }

        [JsonProperty("LeagueHierarchy")]
        public LeagueHierarchy LeagueHierarchy { get; set; }

        /// <summary>
        /// Leaders come in daily, seasonal and goaltending forms, each under its own key; the
        /// skaters form appears further down.
        /// </summary>
        [JsonProperty("LeagueLeadersDaily")]
        public LeagueLeadersDaily LeagueLeadersDaily { get; set; }

        [JsonProperty("LeagueLeadersSeasonal")]
        public LeagueLeadersSeasonal LeagueLeadersSeasonal { get; set; }

        [JsonProperty("LeagueLeadersGoaltending")]
        public LeagueLeadersGoaltending LeagueLeadersGoaltending { get; set; }

        [JsonProperty("Rankings")]
        public Rankings Rankings { get; set; }

        [JsonProperty("Schedule")]
        public Schedule Schedule { get; set; }

        [JsonProperty("SeasonalFaceoffs")]
        public SeasonalFaceoffs SeasonalFaceoffs { get; set; }

        [JsonProperty("Seasons")]
        public Seasons Seasons { get; set; }

        [JsonProperty("SeriesFaceoffs")]
        public SeriesFaceoffs SeriesFaceoffs { get; set; }

        [JsonProperty("SeriesSchedule")]
        public SeriesSchedule SeriesSchedule { get; set; }

        [JsonProperty("Standings")]
        public Standings Standings { get; set; }

        [JsonProperty("TeamLeadersDaily")]
        public TeamLeadersDaily TeamLeadersDaily { get; set; }

        [JsonProperty("TeamLeadersSeasonal")]
        public TeamLeadersSeasonal TeamLeadersSeasonal { get; set; }

        [JsonProperty("TeamProfile")]
        public TeamProfile TeamProfile { get; set; }

        [JsonProperty("Teams")]
        public Teams Teams { get; set; }

        /// <summary>
        /// These keys continue the same flat object; any change to a key string must still match
        /// the JSON that is read exactly.
        /// </summary>
        [JsonProperty("GameBoxscore")]
        public GameBoxscore GameBoxscore { get; set; }

        [JsonProperty("GamePlayByPlay")]
        public GamePlayByPlay GamePlayByPlay { get; set; }

        [JsonProperty("GameShotZones")]
        public GameShotZones GameShotZones { get; set; }

        [JsonProperty("GameSummary")]
        public GameSummary GameSummary { get; set; }

        [JsonProperty("LeagueLeadersSkaters")]
        public LeagueLeadersSkaters LeagueLeadersSkaters { get; set; }

        [JsonProperty("PlayerProfile")]
        public PlayerProfile PlayerProfile { get; set; }

        [JsonProperty("SeasonalShotZones")]
        public SeasonalShotZones SeasonalShotZones { get; set; }

        [JsonProperty("SeasonalStatistics")]
        public SeasonalStatistics SeasonalStatistics { get; set; }

        [JsonProperty("SeriesStatistics")]
        public SeriesStatistics SeriesStatistics { get; set; }

        /// <summary>
        /// The analytics responses are the last two keys; each new response type needs its own
        /// property and key here.
        /// </summary>
        [JsonProperty("GameAnalytics")]
        public GameAnalytics GameAnalytics { get; set; }

        [JsonProperty("SeasonalAnalytics")]
        public SeasonalAnalytics SeasonalAnalytics { get; set; }
    }
}
