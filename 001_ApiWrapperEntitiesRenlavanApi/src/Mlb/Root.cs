/*
 * Aggregates every MLB response type under one object for deserialization. Each property binds a
 * JSON key spelled exactly like its response type, such as "DailyBoxscore" or "Venues". A payload
 * can fill any subset of these keys, and keys that are absent leave their properties null. Each
 * property's type then binds its own snake_case keys.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;

    /// <summary>
    /// The property order here carries no meaning for Newtonsoft; binding depends only on the key
    /// strings in the attributes.
    /// </summary>
    public class Root
    {
        /// <summary>
        /// Root keys are PascalCase, unlike the snake_case keys inside each response. Changing an
        /// attribute string breaks binding, while renaming a C# property does not.
        /// </summary>
        [JsonProperty("DailyBoxscore")]
        public DailyBoxscore DailyBoxscore { get; set; }

        [JsonProperty("DailyChanges")]
        public DailyChanges DailyChanges { get; set; }

        [JsonProperty("DailySchedule")]
        public DailySchedule DailySchedule { get; set; }

        [JsonProperty("DailySummary")]
        public DailySummary DailySummary { get; set; }

        [JsonProperty("DailyTransactions")]
        public DailyTransactions DailyTransactions { get; set; }

        [JsonProperty("GameBoxscore")]
        public GameBoxscore GameBoxscore { get; set; }

        [JsonProperty("GameExtendedSummary")]
        public GameExtendedSummary GameExtendedSummary { get; set; }

        [JsonProperty("GamePitchMetrics")]
        public GamePitchMetrics GamePitchMetrics { get; set; }

        [JsonProperty("GameSummary")]
        public GameSummary GameSummary { get; set; }

        [JsonProperty("Glossary")]
        public Glossary Glossary { get; set; }

        [JsonProperty("Injuries")]
        public Injuries Injuries { get; set; }

        [JsonProperty("LeagueDepthChart")]
        public LeagueDepthChart LeagueDepthChart { get; set; }

        [JsonProperty("LeagueHierarchy")]
        public LeagueHierarchy LeagueHierarchy { get; set; }

        [JsonProperty("LeagueLeaders")]
        public LeagueLeaders LeagueLeaders { get; set; }

        [JsonProperty("LeagueSchedule")]
        public LeagueSchedule LeagueSchedule { get; set; }

        [JsonProperty("PlayByPlay")]
        public PlayByPlay PlayByPlay { get; set; }

        [JsonProperty("PlayerProfile")]
        public PlayerProfile PlayerProfile { get; set; }

        [JsonProperty("Rankings")]
        public Rankings Rankings { get; set; }

        [JsonProperty("SeasonalPitchMetrics")]
        public SeasonalPitchMetrics SeasonalPitchMetrics { get; set; }

        [JsonProperty("SeasonalSplits")]
        public SeasonalSplits SeasonalSplits { get; set; }

        [JsonProperty("SeasonalStatistics")]
        public SeasonalStatistics SeasonalStatistics { get; set; }

        [JsonProperty("SeasonalTransactions")]
        public SeasonalTransactions SeasonalTransactions { get; set; }

        /// <summary>
        /// Fully qualified to the Common.Responses namespace, so this type comes from outside the
        /// MLB responses the using directive imports.
        /// </summary>
        [JsonProperty("Seasons")]
        public Common.Responses.Seasons Seasons { get; set; }

        [JsonProperty("SeriesSchedule")]
        public SeriesSchedule SeriesSchedule { get; set; }

        [JsonProperty("SeriesStatistics")]
        public SeriesStatistics SeriesStatistics { get; set; }

        [JsonProperty("SeriesSummary")]
        public SeriesSummary SeriesSummary { get; set; }

        [JsonProperty("Standings")]
        public Standings Standings { get; set; }

        [JsonProperty("TeamDepthChart")]
        public TeamDepthChart TeamDepthChart { get; set; }

        [JsonProperty("TeamProfile")]
        public TeamProfile TeamProfile { get; set; }

        [JsonProperty("Venues")]
        public Venues Venues { get; set; }
    }
}
