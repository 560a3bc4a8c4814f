/*
 * Exposes the Renlavan WNBA feeds as typed async calls. Most methods format a relative endpoint
 * path from their arguments and hand it to the inherited GetDeserializedAsync, which fetches that
 * path or, in offline demo mode, loads the embedded file for the response type. The base URL and
 * the demo namespace are computed on every read, so changing the public ApiMode after construction
 * redirects later requests.
 */
using System;
using System.Threading.Tasks;
using ApiWrapper.Entities.RenlavanApi.Nba.Responses;

namespace ApiWrapper.Infrastructure.RenlavanApi.Wnba
{
    /// <summary>
    /// Wrapper on the Renlavan WNBA API
    /// </summary>
    public class RenlavanWnbaRepository : RenlavanRepositoryBase, IRenlavanBasketballRepository
    {
        /// <summary>
        /// apiMode becomes a path segment of the base URL and defaults to "production".
        /// errorOnMissingMembers defaults to false, so unknown JSON properties are ignored unless
        /// the caller opts in.
        /// </summary>
        public RenlavanWnbaRepository(string apiKey, string apiMode = "production", bool errorOnMissingMembers = false)
            : base(apiKey, apiMode, errorOnMissingMembers) { }

        /// <summary>
        /// ApiMode is read on each access, so a request uses whatever mode is set at call time. The
        /// endpoint path and then the api_key query follow this prefix.
        /// </summary>
        protected override string BaseUrl => $"https://api.renlavan.com/wnba/{ApiMode}/v8/en";

        /// <summary>
        /// Resolves from the runtime type, so for this class it is
        /// ApiWrapper.Infrastructure.RenlavanApi.Wnba.OfflineDemoData. A subclass in another
        /// namespace would look for its demo files under its own namespace.
        /// </summary>
        protected override string OfflineDemoDataNamespace => GetType().Namespace + ".OfflineDemoData";

        /// <summary>
        /// Year, month and day are interpolated as plain integers with no zero padding, so month 7
        /// and day 5 produce league/&lt;year&gt;/7/5/changes.json. The time of day is not used.
        /// </summary>
        public async Task<DailyChanges> GetDailyChangesAsync(DateTime date)
            => await GetDeserializedAsync<DailyChanges>($"league/{date.Year}/{date.Month}/{date.Day}/changes.json");

        public async Task<DailySchedule> GetDailyScheduleAsync(DateTime date)
            => await GetDeserializedAsync<DailySchedule>($"games/{date.Year}/{date.Month}/{date.Day}/schedule.json");

        public async Task<DailyTransfers> GetDailyTransfersAsync(DateTime date)
            => await GetDeserializedAsync<DailyTransfers>($"league/{date.Year}/{date.Month}/{date.Day}/transfers.json");

        public async Task<FreeAgents> GetFreeAgentsAsync()
            => await GetDeserializedAsync<FreeAgents>($"league/free_agents.json");

        /// <summary>
        /// gameId is placed in the path as given. The summary and play-by-play calls build their
        /// paths from the same id in the same way.
        /// </summary>
        public async Task<GameBoxscore> GetGameBoxscoreAsync(string gameId)
            => await GetDeserializedAsync<GameBoxscore>($"games/{gameId}/boxscore.json");

        public async Task<GameSummary> GetGameSummaryAsync(string gameId)
            => await GetDeserializedAsync<GameSummary>($"games/{gameId}/summary.json");

        /// <summary>
        /// Calls without arguments map to fixed paths. In offline mode each one still loads a file
        /// named after its response type, for example Injuries.json.
        /// </summary>
        public async Task<Injuries> GetInjuriesAsync()
            => await GetDeserializedAsync<Injuries>($"league/injuries.json");

        public async Task<LeagueHierarchy> GetLeagueHierarchyAsync()
            => await GetDeserializedAsync<LeagueHierarchy>($"league/hierarchy.json");

        /// <summary>
        /// seasonType is a free string placed straight into the path. The rankings, schedule and
        /// standings calls build their paths the same way from year and type.
        /// </summary>
        public async Task<LeagueLeaders> GetLeagueLeadersAsync(int seasonYear, string seasonType)
            => await GetDeserializedAsync<LeagueLeaders>($"seasons/{seasonYear}/{seasonType}/leaders.json");

        public async Task<PlayByPlay> GetPlayByPlayAsync(string gameId)
            => await GetDeserializedAsync<PlayByPlay>($"games/{gameId}/pbp.json");

        public async Task<PlayerProfile> GetPlayerProfileAsync(string playerId)
            => await GetDeserializedAsync<PlayerProfile>($"players/{playerId}/profile.json");

        public async Task<Rankings> GetRankingsAsync(int seasonYear, string seasonType)
            => await GetDeserializedAsync<Rankings>($"seasons/{seasonYear}/{seasonType}/rankings.json");

        public async Task<Schedule> GetScheduleAsync(int seasonYear, string seasonType)
            => await GetDeserializedAsync<Schedule>($"games/{seasonYear}/{seasonType}/schedule.json");

        /// <summary>
        /// Team statistics add the team id as a further path segment after the season year and
        /// type.
        /// </summary>
        public async Task<SeasonalStatistics> GetSeasonalStatisticsAsync(int seasonYear, string seasonType, string teamId)
            => await GetDeserializedAsync<SeasonalStatistics>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/statistics.json");

        /// <summary>
        /// Seasons comes from the common response namespace, and its offline file is looked up as
        /// Seasons.json.
        /// </summary>
        public async Task<Entities.RenlavanApi.Common.Responses.Seasons> GetSeasonsAsync()
            => await GetDeserializedAsync<Entities.RenlavanApi.Common.Responses.Seasons>($"league/seasons.json");

        public async Task<SeriesSchedule> GetSeriesScheduleAsync(int seasonYear, string seasonType)
            => await GetDeserializedAsync<SeriesSchedule>($"series/{seasonYear}/{seasonType}/schedule.json");

        /// <summary>
        /// Series statistics are keyed by series id rather than by season year and type.
        /// </summary>
        public async Task<SeriesStatistics> GetSeriesStatisticsAsync(string seriesId, string teamId)
            => await GetDeserializedAsync<SeriesStatistics>($"series/{seriesId}/teams/{teamId}/statistics.json");

        public async Task<Standings> GetStandingsAsync(int seasonYear, string seasonType)
            => await GetDeserializedAsync<Standings>($"seasons/{seasonYear}/{seasonType}/standings.json");

        /// <summary>
        /// The roster request uses the team profile path, and it is deserialized into
        /// TeamProfileRosters.
        /// </summary>
        public async Task<TeamProfileRosters> GetTeamProfileRostersAsync(string teamId)
            => await GetDeserializedAsync<TeamProfileRosters>($"teams/{teamId}/profile.json");

        public async Task<SplitsGame> GetSplitsGameAsync(int seasonYear, string seasonType, string teamId)
        {
            return await Task.FromResult<SplitsGame>(new SplitsGame());
        }

        public async Task<SplitsHierarchy> GetSplitsHierarchyAsync(int seasonYear, string seasonType, string teamId)
        {
            return await Task.FromResult(new SplitsHierarchy());
        }

        public async Task<SplitsInGame> GetSplitsInGameAsync(int seasonYear, string seasonType, string teamId)
        {
            return await Task.FromResult(new SplitsInGame());
        }

        public async Task<SplitsSchedule> GetSplitsScheduleAsync(int seasonYear, string seasonType, string teamId)
        {
            return await Task.FromResult(new SplitsSchedule());
        }
    }
}
