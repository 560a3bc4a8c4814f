/*
 * Maps each MLB feed of the Renlavan service to a typed call: every method builds a relative .json
 * path, passes it to the base class's GetDeserializedAsync and returns that result unchanged. The
 * base URL includes ApiMode. The constructor adds three converters after the base constructor has
 * run, so they are in place before any request is made. When ApiMode is exactly "simulation", the
 * date-based methods ignore the date given and use today's local date, and the season-based
 * methods replace the year and season type with fixed values, so in that mode callers cannot
 * choose the period.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
using System;
using ApiWrapper.Entities.RenlavanApi.Common.Responses;

namespace ApiWrapper.Infrastructure.RenlavanApi.Mlb
{
    public class RenlavanMlbRepository : RenlavanRepositoryBase
    {
        /// <summary>
        /// With the default mode this gives the production segment of the path; any other mode
        /// string replaces that segment exactly as given.
        /// </summary>
        protected override string BaseUrl => "https://api.renlavan.com/mlb/" + ApiMode + "/v7/en";
        /// <summary>
        /// GetType() takes the namespace of the runtime type, so a subclass in another namespace
        /// points somewhere else; for this class the value is
        /// ApiWrapper.Infrastructure.RenlavanApi.Mlb.OfflineDemoData.
        /// </summary>
        protected override string OfflineDemoDataNamespace => GetType().Namespace + ".OfflineDemoData";

        /// <summary>
        /// apiKey, apiMode and errorOnMissingMembers are passed unchanged to the base constructor;
        /// the converters are added only after it returns.
        /// </summary>
        public RenlavanMlbRepository(string apiKey, string apiMode = "production", bool errorOnMissingMembers = false) 
            : base(apiKey, apiMode, errorOnMissingMembers)
        {
            AddSerializerConverters();
        }

        /// <summary>
        /// Adds the MLB Rank, double and int converters through the base AddSerializerConverter; it
        /// runs once, from the constructor.
        /// </summary>
        private void AddSerializerConverters()
        {
            AddSerializerConverter(new JsonHelpers.Mlb.RankConverter());
            AddSerializerConverter(new JsonHelpers.Mlb.DoubleWithDefaultConverter());
            AddSerializerConverter(new JsonHelpers.Mlb.IntWithDefaultConverter());
        }

        #region Daily

        /// <summary>
        /// In simulation mode the date argument is discarded. Year, month and day are written
        /// without zero padding, so month 3 and day 5 give games/&lt;year&gt;/3/5/boxscore.json.
        /// </summary>
        public async Task<DailyBoxscore> GetDailyBoxscoreAsync(DateTime date)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
                date = DateTime.Now;
            return await GetDeserializedAsync<DailyBoxscore>($"games/{date.Year}/{date.Month}/{date.Day}/boxscore.json");
        }

        /// <summary>
        /// Handles the date the same way as the boxscore call, but the path starts with league/
        /// instead of games/.
        /// </summary>
        public async Task<DailyChanges> GetDailyChangeLogAsync(DateTime date)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
                date = DateTime.Now;
            return await GetDeserializedAsync<DailyChanges>($"league/{date.Year}/{date.Month}/{date.Day}/changes.json");
        }

        /// <summary>
        /// Uses the same unpadded date path and the same simulation override as the other daily
        /// calls.
        /// </summary>
        public async Task<DailySchedule> GetDailyScheduleAsync(DateTime date)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
                date = DateTime.Now;
            return await GetDeserializedAsync<DailySchedule>($"games/{date.Year}/{date.Month}/{date.Day}/schedule.json");
        }

        public async Task<DailySummary> GetDailySummaryAsync(DateTime date)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
                date = DateTime.Now;
            return await GetDeserializedAsync<DailySummary>($"games/{date.Year}/{date.Month}/{date.Day}/summary.json");
        }

        /// <summary>
        /// The transactions path is league/&lt;year&gt;/&lt;month&gt;/&lt;day&gt;/, like the change
        /// log's.
        /// </summary>
        public async Task<DailyTransactions> GetDailyTransactionsAsync(DateTime date)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
                date = DateTime.Now;
            return await GetDeserializedAsync<DailyTransactions>( $"league/{date.Year}/{date.Month}/{date.Day}/transactions.json");
        }

        #endregion

        #region Game

        /// <summary>
        /// The game calls put gameId into the path exactly as given, with no escaping, and ApiMode
        /// affects them only through the base URL.
        /// </summary>
        public async Task<GameBoxscore> GetGameBoxscoreAsync(string gameId)
        {
            return await GetDeserializedAsync<GameBoxscore>( $"games/{gameId}/boxscore.json");
        }

        public async Task<GameExtendedSummary> GetGameExtendedSummaryAsync(string gameId)
        {
            return await GetDeserializedAsync<GameExtendedSummary>( $"games/{gameId}/extended_summary.json");
        }

        /// <summary>
        /// Follows the boxscore pattern but reads pitch_metrics.json for a single game.
        /// </summary>
        public async Task<GamePitchMetrics> GetGamePitchMetricsAsync(string gameId)
        {
            return await GetDeserializedAsync<GamePitchMetrics>( $"games/{gameId}/pitch_metrics.json");
        }

        public async Task<GameSummary> GetGameSummaryAsync(string gameId)
        {
            return await GetDeserializedAsync<GameSummary>( $"games/{gameId}/summary.json");
        }

        #endregion

        /// <summary>
        /// The league-wide reference feeds take no arguments and have no simulation override.
        /// </summary>
        public async Task<Glossary> GetGlossaryAsync()
        {
            return await GetDeserializedAsync<Glossary>("league/glossary.json");
        }

        public async Task<Injuries> GetInjuriesAsync()
        {
            return await GetDeserializedAsync<Injuries>("league/injuries.json");
        }

        public async Task<LeagueDepthChart> GetLeagueDepthChartAsync()
        {
            return await GetDeserializedAsync<LeagueDepthChart>("league/depth_charts.json");
        }

        public async Task<LeagueHierarchy> GetLeagueHierarchyAsync()
        {
            return await GetDeserializedAsync<LeagueHierarchy>("league/hierarchy.json");
        }

        /// <summary>
        /// In simulation mode both year and seasonType are replaced by fixed values and the ones
        /// passed in are ignored; in other modes seasonType goes into the path as given, for
        /// example REG.
        /// </summary>
        public async Task<LeagueLeaders> GetLeagueLeadersAsync(int year, string seasonType)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
            {
                year = 2019;
                seasonType = "REG";
            }
            return await GetDeserializedAsync<LeagueLeaders>($"seasons/{year}/{seasonType}/leaders/statistics.json");
        }

        /// <summary>
        /// The season schedule path is games/&lt;year&gt;/&lt;seasonType&gt;/, with the same
        /// simulation override as the leaders call.
        /// </summary>
        public async Task<LeagueSchedule> GetLeagueScheduleAsync(int year, string seasonType)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
            {
                year = 2019;
                seasonType = "REG";
            }
            return await GetDeserializedAsync<LeagueSchedule>( $"games/{year}/{seasonType}/schedule.json");
        }

        public async Task<PlayByPlay> GetPlayByPlayAsync(string gameId)
        {
            return await GetDeserializedAsync<PlayByPlay>($"games/{gameId}/pbp.json");
        }

        /// <summary>
        /// playerId is put into the path unchanged, and no simulation override applies.
        /// </summary>
        public async Task<PlayerProfile> GetPlayerProfileAsync(string playerId)
        {
            return await GetDeserializedAsync<PlayerProfile>($"players/{playerId}/profile.json");
        }

        public async Task<Rankings> GetRankingsAsync(int year, string seasonType)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
            {
                year = 2019;
                seasonType = "REG";
            }
            return await GetDeserializedAsync<Rankings>($"seasons/{year}/{seasonType}/rankings.json");
        }

        /// <summary>
        /// Unlike the game pitch-metrics call, this one is looked up by player rather than by game.
        /// </summary>
        public async Task<SeasonalPitchMetrics> GetSeasonalPitchMetricsAsync(string playerId)
        {
            return await GetDeserializedAsync<SeasonalPitchMetrics>($"players/{playerId}/pitch_metrics.json");
        }

        /// <summary>
        /// Team splits: in simulation mode only year and seasonType are replaced, and teamId is
        /// kept as given.
        /// </summary>
        public async Task<SeasonalSplits> GetSeasonalSplitsAsync(int year, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
            {
                year = 2019;
                seasonType = "REG";
            }
            return await GetDeserializedAsync<SeasonalSplits>($"seasons/{year}/{seasonType}/teams/{teamId}/splits.json");
        }

        /// <summary>
        /// Uses the same override rule as the splits call; the team's statistics file sits next to
        /// its splits under the same season path.
        /// </summary>
        public async Task<SeasonalStatistics> GetSeasonalStatisticsAsync(int year, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
            {
                year = 2019;
                seasonType = "REG";
            }
            return await GetDeserializedAsync<SeasonalStatistics>($"seasons/{year}/{seasonType}/teams/{teamId}/statistics.json");
        }

        /// <summary>
        /// Only the year is replaced here, because this path has no season type.
        /// </summary>
        public async Task<SeasonalTransactions> GetSeasonalTransactionsAsync(int year)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
                year = 2019;

            return await GetDeserializedAsync<SeasonalTransactions>($"league/{year}/transactions.json");
        }

        public async Task<Seasons> GetSeasonsAsync()
        {
            return await GetDeserializedAsync<Seasons>("league/seasons.json");
        }

        /// <summary>
        /// Series schedules are under series/&lt;year&gt;/&lt;seasonType&gt;/ and get the same
        /// simulation substitution.
        /// </summary>
        public async Task<SeriesSchedule> GetSeriesScheduleAsync(int year, string seasonType)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
            {
                year = 2019;
                seasonType = "REG";
            }
            return await GetDeserializedAsync<SeriesSchedule>($"series/{year}/{seasonType}/schedule.json");
        }

        /// <summary>
        /// The parameters are teamId and then seriesId, but the path puts the series first:
        /// series/&lt;seriesId&gt;/teams/&lt;teamId&gt;/statistics.json.
        /// </summary>
        public async Task<SeriesStatistics> GetSeriesStatisticsAsync(string teamId, string seriesId)
        {
            return await GetDeserializedAsync<SeriesStatistics>( $"series/{seriesId}/teams/{teamId}/statistics.json");
        }

        public async Task<SeriesSummary> GetSeriesSummaryAsync(string seriesId)
        {
            return await GetDeserializedAsync<SeriesSummary>( $"series/{seriesId}/summary.json");
        }

        /// <summary>
        /// Returns a single Standings object for one season; in simulation mode year and seasonType
        /// are replaced.
        /// </summary>
        public async Task<Standings> GetStandingsAsync(int year, string seasonType)
        {
            if (ApiMode == "simulation")  // api does not support accessing the simulation feed by date
            {
                year = 2019;
                seasonType = "REG";
            }
            return await GetDeserializedAsync<Standings>($"seasons/{year}/{seasonType}/standings.json");
        }

        /// <summary>
        /// The team calls take teamId unchanged and do no ApiMode handling of their own.
        /// </summary>
        public async Task<TeamDepthChart> GetTeamDepthChartAsync(string teamId)
        {
            return await GetDeserializedAsync<TeamDepthChart>($"teams/{teamId}/depth_chart.json");
        }

        public async Task<TeamProfile> GetTeamProfileAsync(string teamId)
        {
            return await GetDeserializedAsync<TeamProfile>( $"teams/{teamId}/profile.json");
        }

        /// <summary>
        /// The return type is written with its full namespace so that it refers to the MLB response
        /// Venues type.
        /// </summary>
        public async Task<Entities.RenlavanApi.Mlb.Responses.Venues> GetVenuesAsync()
        {
            return await GetDeserializedAsync<Entities.RenlavanApi.Mlb.Responses.Venues>("league/venues.json");
        }
    }
}
