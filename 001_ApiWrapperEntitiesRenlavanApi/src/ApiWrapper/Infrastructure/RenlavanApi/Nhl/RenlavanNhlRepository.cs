/*
 * Builds a request path for each hockey endpoint of the Renlavan API and awaits
 * GetDeserializedAsync, inherited from RenlavanRepositoryBase, with the method's return type as
 * the type argument. In simulation mode, date-based methods use the current local date, and
 * methods that take a season but no date fix the season to 2020 and "SIM". The two methods that
 * combine a season with a date, daily league leaders and daily team leaders, replace only the date
 * and keep the caller's season year and type. Methods keyed only by ids pass them through
 * unchanged in every mode.
 */
using System;
using System.Threading.Tasks;
using ApiWrapper.Entities.RenlavanApi.Common.Responses;
using ApiWrapper.Entities.RenlavanApi.Nhl.Responses;

namespace ApiWrapper.Infrastructure.RenlavanApi.Nhl
{
    public class RenlavanNhlRepository : RenlavanRepositoryBase, IRenlavanHockeyRepository
    {
        /// <summary>
        /// ApiMode is a path segment, so each mode reaches its own environment through identical
        /// relative paths. This root differs in host and version segment from the basketball
        /// repository's.
        /// </summary>
        protected override string BaseUrl => $"https://api.renlavan.us/nhl/{ApiMode}/v7/en";
        
        /// <summary>
        /// The value is computed from the runtime type's namespace, so the suffix follows a
        /// subclass into whatever namespace it is declared in.
        /// </summary>
        protected override string OfflineDemoDataNamespace => GetType().Namespace + ".OfflineDemoData";

        /// <summary>
        /// apiMode defaults to "trial" here, unlike the basketball repository's "production"; the
        /// arguments reach the base constructor unchanged.
        /// </summary>
        public RenlavanNhlRepository(string apiKey, string apiMode = "trial", bool errorOnMissingMembers = false) : base(apiKey, apiMode, errorOnMissingMembers)
        {
        }

        /// <summary>
        /// Date segments are not zero-padded, so month 3 and day 5 give ".../3/5/changes.json". The
        /// "simulation" test is an ordinal, case-sensitive comparison, so any other casing keeps
        /// the caller's date.
        /// </summary>
        public async Task<DailyChangeLog> GetDailyChangeLogAsync(DateTime date)
        {
            // Simulation mode discards the caller's date for DateTime.Now, in local time, so every
            // daily path below targets today.
            if (ApiMode == "simulation")
                date = DateTime.Now;
            return await GetDeserializedAsync<DailyChangeLog>($"league/{date.Year}/{date.Month}/{date.Day}/changes.json");
        }

        public async Task<DailySchedule> GetDailyScheduleAsync(DateTime date)
        {
            if (ApiMode == "simulation")
                date = DateTime.Now;
            return await GetDeserializedAsync<DailySchedule>($"games/{date.Year}/{date.Month}/{date.Day}/schedule.json");
        }

        public async Task<DailyTransfers> GetDailyTransfersAsync(DateTime date)
        {
            if (ApiMode == "simulation")
                date = DateTime.Now;
            return await GetDeserializedAsync<DailyTransfers>($"league/{date.Year}/{date.Month}/{date.Day}/transfers.json");
        }

        /// <summary>
        /// teamId is inserted verbatim, and a null id produces "teams//depth_chart.json".
        /// </summary>
        public async Task<DepthCharts> GetDepthChartsAsync(string teamId)
        {
            return await GetDeserializedAsync<DepthCharts>($"teams/{teamId}/depth_chart.json");
        }

        public async Task<GameAnalytics> GetGameAnalyticsAsync(string gameId)
        {
            return await GetDeserializedAsync<GameAnalytics>($"games/{gameId}/analytics.json");
        }

        public async Task<GameBoxscore> GetGameBoxscoreAsync(string gameId)
        {
            return await GetDeserializedAsync<GameBoxscore>($"games/{gameId}/boxscore.json");
        }

        public async Task<GameFaceoffs> GetGameFaceoffsAsync(string gameId)
        {
            return await GetDeserializedAsync<GameFaceoffs>($"games/{gameId}/faceoffs.json");
        }

        public async Task<GamePlayByPlay> GetGamePlayByPlayAsync(string gameId)
        {
            return await GetDeserializedAsync<GamePlayByPlay>($"games/{gameId}/pbp.json");
        }

        public async Task<GameShotZones> GetGameShotZonesAsync(string gameId)
        {
            return await GetDeserializedAsync<GameShotZones>($"games/{gameId}/shot_zones.json");
        }

        public async Task<GameSummary> GetGameSummaryAsync(string gameId)
        {
            return await GetDeserializedAsync<GameSummary>($"games/{gameId}/summary.json");
        }

        public async Task<GameTimeOnIce> GetGameTimeOnIceAsync(string gameId)
        {
            return await GetDeserializedAsync<GameTimeOnIce>($"games/{gameId}/time_on_ice.json");
        }

        public async Task<Injuries> GetInjuriesAsync()
        {
            return await GetDeserializedAsync<Injuries>("league/injuries.json");
        }

        public async Task<LeagueHierarchy> GetLeagueHierarchyAsync()
        {
            return await GetDeserializedAsync<LeagueHierarchy>("league/hierarchy.json");
        }
        
        /// <summary>
        /// Simulation replaces only the date here. seasonYear and seasonType pass through, so 2019
        /// with type T in simulation requests "seasons/2019/T/&lt;today's
        /// year&gt;/&lt;month&gt;/&lt;day&gt;/leaders.json".
        /// </summary>
        public async Task<LeagueLeadersDaily> GetLeagueLeadersDailyAsync(int seasonYear, string seasonType, DateTime date)
        {
            if (ApiMode == "simulation")
                date = DateTime.Now;
            return await GetDeserializedAsync<LeagueLeadersDaily>($"seasons/{seasonYear}/{seasonType}/{date.Year}/{date.Month}/{date.Day}/leaders.json");
        }

        /// <summary>
        /// In simulation mode 2020 and "SIM" replace the caller's values. Every later method that
        /// takes a season but no date uses the same pair.
        /// </summary>
        public async Task<LeagueLeadersSeasonal> GetLeagueLeadersSeasonalAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<LeagueLeadersSeasonal>($"seasons/{seasonYear}/{seasonType}/leaders.json");
        }

        public async Task<LeagueLeadersGoaltending> GetLeagueLeadersGoaltendingAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<LeagueLeadersGoaltending>($"seasons/{seasonYear}/{seasonType}/leaders/goaltending.json");
        }

        /// <summary>
        /// The resource segment is "offense" rather than "skaters", so this path cannot be derived
        /// from the method or type name.
        /// </summary>
        public async Task<LeagueLeadersSkaters> GetLeagueLeadersSkatersAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<LeagueLeadersSkaters>($"seasons/{seasonYear}/{seasonType}/leaders/offense.json");
        }

        public async Task<PlayerProfile> GetPlayerProfileAsync(string playerId)
        {
            return await GetDeserializedAsync<PlayerProfile>($"players/{playerId}/profile.json");
        }

        public async Task<Rankings> GetRankingsAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<Rankings>($"seasons/{seasonYear}/{seasonType}/rankings.json");
        }

        public async Task<Schedule> GetScheduleAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            // Unlike the other season-based paths, this one sits under "games" rather than
            // "seasons".
            return await GetDeserializedAsync<Schedule>($"games/{seasonYear}/{seasonType}/schedule.json");
        }

        public async Task<SeasonalAnalytics> GetSeasonalAnalyticsAsync(int seasonYear, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SeasonalAnalytics>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/analytics.json");
        }

        public async Task<SeasonalFaceoffs> GetSeasonalFaceoffsAsync(int seasonYear, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SeasonalFaceoffs>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/faceoffs.json");
        }

        /// <summary>
        /// Only a player id is taken, with no season arguments, so simulation mode changes nothing
        /// and the path sits under "players" rather than "seasons".
        /// </summary>
        public async Task<SeasonalShotZones> GetSeasonalShotZonesAsync(string playerId)
        {
            return await GetDeserializedAsync<SeasonalShotZones>($"players/{playerId}/shot_zones.json");
        }

        public async Task<SeasonalStatistics> GetSeasonalStatisticsAsync(int seasonYear, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SeasonalStatistics>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/statistics.json");
        }

        public async Task<Seasons> GetSeasonsAsync()
        {
            return await GetDeserializedAsync<Seasons>("league/seasons.json");
        }

        /// <summary>
        /// This path is keyed by series and team ids only, so neither simulation substitution
        /// applies; the series statistics method below works the same way.
        /// </summary>
        public async Task<SeriesFaceoffs> GetSeriesFaceoffsAsync(string seriesId, string teamId)
        {
            return await GetDeserializedAsync<SeriesFaceoffs>($"series/{seriesId}/teams/{teamId}/faceoffs.json");
        }

        public async Task<SeriesSchedule> GetSeriesScheduleAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SeriesSchedule>($"series/{seasonYear}/{seasonType}/schedule.json");
        }

        public async Task<SeriesStatistics> GetSeriesStatisticsAsync(string seriesId, string teamId)
        {
            return await GetDeserializedAsync<SeriesStatistics>($"series/{seriesId}/teams/{teamId}/statistics.json");
        }

        public async Task<Standings> GetStandingsAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<Standings>($"seasons/{seasonYear}/{seasonType}/standings.json");
        }

        /// <summary>
        /// As with daily league leaders, simulation replaces only the date. teamId comes after the
        /// three date segments and just before "leaders.json".
        /// </summary>
        public async Task<TeamLeadersDaily> GetTeamLeadersDailyAsync(int seasonYear, string seasonType, DateTime date, string teamId)
        {
            if (ApiMode == "simulation")
                date = DateTime.Now;
            return await GetDeserializedAsync<TeamLeadersDaily>($"seasons/{seasonYear}/{seasonType}/{date.Year}/{date.Month}/{date.Day}/teams/{teamId}/leaders.json");
        }

        public async Task<TeamLeadersSeasonal> GetTeamLeadersSeasonalAsync(int seasonYear, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2020;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<TeamLeadersSeasonal>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/leaders.json");
        }

        /// <summary>
        /// In this repository the team profile path returns TeamProfile, and a null teamId gives
        /// "teams//profile.json".
        /// </summary>
        public async Task<TeamProfile> GetTeamProfileAsync(string teamId)
        {
            return await GetDeserializedAsync<TeamProfile>($"teams/{teamId}/profile.json");
        }

        /// <summary>
        /// This path sits under "league" and takes no arguments, so it is the same in every mode
        /// apart from the ApiMode segment in BaseUrl.
        /// </summary>
        public async Task<Teams> GetTeamsAsync()
        {
            return await GetDeserializedAsync<Teams>("league/teams.json");
        }
    }
}
