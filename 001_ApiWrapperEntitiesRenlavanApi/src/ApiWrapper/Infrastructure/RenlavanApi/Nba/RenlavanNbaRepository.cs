/*
 * Builds a request path for each basketball endpoint of the Renlavan API and awaits
 * GetDeserializedAsync, inherited from RenlavanRepositoryBase, with the method's own return type
 * as the type argument. Every public method follows one pattern. It may rewrite its arguments when
 * ApiMode is "simulation", then interpolates them into a path relative to BaseUrl and returns the
 * awaited result. Date-based methods use the current local date in simulation mode, and
 * season-based methods use a fixed season year and the type "SIM". No fields are declared here, so
 * the methods carry no state between calls and can be called in any order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using ApiWrapper.Entities.RenlavanApi.Common.Responses;
using ApiWrapper.Entities.RenlavanApi.Nba.Responses;
using ApiWrapper.Entities.RenlavanApi.Nba.Responses.Obsolete;

namespace ApiWrapper.Infrastructure.RenlavanApi.Nba
{
    public class RenlavanNbaRepository : RenlavanRepositoryBase, IRenlavanBasketballRepository
    {
        /// <summary>
        /// ApiMode is one segment of the root address, so the same relative paths below point at a
        /// different environment for each mode, while the version segment stays fixed.
        /// </summary>
        protected override string BaseUrl => $"https://api.renlavan.com/nba/{ApiMode}/v8/en";

        /// <summary>
        /// The value comes from the runtime type's namespace, so a subclass declared in another
        /// namespace gets its own ".OfflineDemoData" suffix instead of this class's.
        /// </summary>
        protected override string OfflineDemoDataNamespace => GetType().Namespace + ".OfflineDemoData";

        /// <summary>
        /// apiMode defaults to "production", and all three arguments go to the base constructor
        /// unchanged.
        /// </summary>
        public RenlavanNbaRepository(string apiKey, string apiMode = "production", bool errorOnMissingMembers = false) : base(apiKey, apiMode, errorOnMissingMembers)
        {
        }

        /// <summary>
        /// Month and day are written without zero padding, so month 3 and day 5 give
        /// ".../3/5/changes.json". The check against "simulation" is an ordinal, case-sensitive
        /// string comparison, so "Simulation" keeps the caller's date.
        /// </summary>
        public async Task<DailyChanges> GetDailyChangesAsync(DateTime date)
        {
            // In simulation mode the caller's date is discarded and DateTime.Now, in local time,
            // is used, so the request always targets today; the two daily methods below do the
            // same.
            if (ApiMode == "simulation")
                date = DateTime.Now;
            return await GetDeserializedAsync<DailyChanges>($"league/{date.Year}/{date.Month}/{date.Day}/changes.json");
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

        public async Task<FreeAgents> GetFreeAgentsAsync()
        {
            return await GetDeserializedAsync<FreeAgents>("league/free_agents.json");
        }

        public async Task<GameBoxscore> GetGameBoxscoreAsync(string gameId)
        {
            return await GetDeserializedAsync<GameBoxscore>($"games/{gameId}/boxscore.json");
        }

        public async Task<GameSummary> GetGameSummaryAsync(string gameId)
        {
            return await GetDeserializedAsync<GameSummary>($"games/{gameId}/summary.json");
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
        /// In simulation mode both season arguments are replaced by 2017 and "SIM" whatever the
        /// caller passed, so 2015 with any type still requests "seasons/2017/SIM/leaders.json".
        /// Every later method that takes a season year repeats this substitution, except the
        /// obsolete draft methods at the end.
        /// </summary>
        public async Task<LeagueLeaders> GetLeagueLeadersAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<LeagueLeaders>($"seasons/{seasonYear}/{seasonType}/leaders.json");
        }

        public async Task<PlayByPlay> GetPlayByPlayAsync(string gameId)
        {
            return await GetDeserializedAsync<PlayByPlay>($"games/{gameId}/pbp.json");
        }

        public async Task<PlayerProfile> GetPlayerProfileAsync(string playerId)
        {
            return await GetDeserializedAsync<PlayerProfile>($"players/{playerId}/profile.json");
        }

        public async Task<Rankings> GetRankingsAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<Rankings>($"seasons/{seasonYear}/{seasonType}/rankings.json");
        }

        public async Task<Schedule> GetScheduleAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            // Unlike the other season-based paths, this one sits under "games" rather than
            // "seasons".
            return await GetDeserializedAsync<Schedule>($"games/{seasonYear}/{seasonType}/schedule.json");
        }

        /// <summary>
        /// teamId is interpolated as given, and a null id yields an empty segment, as in
        /// ".../teams//statistics.json".
        /// </summary>
        public async Task<SeasonalStatistics> GetSeasonalStatisticsAsync(int seasonYear, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SeasonalStatistics>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/statistics.json");
        }

        public async Task<Seasons> GetSeasonsAsync()
        {
            return await GetDeserializedAsync<Seasons>("league/seasons.json");
        }

        public async Task<SeriesSchedule> GetSeriesScheduleAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SeriesSchedule>($"series/{seasonYear}/{seasonType}/schedule.json");
        }

        /// <summary>
        /// This path is keyed only by series and team ids, so no simulation substitution applies.
        /// </summary>
        public async Task<SeriesStatistics> GetSeriesStatisticsAsync(string seriesId, string teamId)
        {
            return await GetDeserializedAsync<SeriesStatistics>($"series/{seriesId}/teams/{teamId}/statistics.json");
        }

        public async Task<SplitsGame> GetSplitsGameAsync(int seasonYear, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SplitsGame>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/splits/game.json");
        }

        public async Task<SplitsHierarchy> GetSplitsHierarchyAsync(int seasonYear, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SplitsHierarchy>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/splits/hierarchy.json");
        }

        public async Task<SplitsInGame> GetSplitsInGameAsync(int seasonYear, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SplitsInGame>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/splits/ingame.json");
        }

        public async Task<SplitsSchedule> GetSplitsScheduleAsync(int seasonYear, string seasonType, string teamId)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<SplitsSchedule>($"seasons/{seasonYear}/{seasonType}/teams/{teamId}/splits/schedule.json");
        }

        public async Task<Standings> GetStandingsAsync(int seasonYear, string seasonType)
        {
            if (ApiMode == "simulation")
            {
                seasonYear = 2017;
                seasonType = "SIM";
            }

            return await GetDeserializedAsync<Standings>($"seasons/{seasonYear}/{seasonType}/standings.json");
        }

        public async Task<TeamProfileRosters> GetTeamProfileRostersAsync(string teamId)
        {
            // The path ends in "profile.json" even though the response type is TeamProfileRosters,
            // so the resource name cannot be derived from the type name.
            return await GetDeserializedAsync<TeamProfileRosters>($"teams/{teamId}/profile.json");
        }

        /// <summary>
        /// Unlike the methods above, these obsolete paths start directly with the season year, with
        /// no "league" or "seasons" prefix, and get no simulation substitution. For example, 2019
        /// gives "2019/draft.json".
        /// </summary>
        [Obsolete]
        [ExcludeFromCodeCoverage]
        public async Task<DraftSummary> GetDraftSummaryAsync(int seasonYear)
        {
            return await GetDeserializedAsync<DraftSummary>($"{seasonYear}/draft.json");
        }

        [Obsolete]
        [ExcludeFromCodeCoverage]
        public async Task<Prospects> GetProspectsAsync(int seasonYear)
        {
            return await GetDeserializedAsync<Prospects>($"{seasonYear}/prospects.json");
        }

        [Obsolete]
        [ExcludeFromCodeCoverage]
        public async Task<TeamDraftSummary> GetTeamDraftSummaryAsync(int seasonYear, string teamId)
        {
            return await GetDeserializedAsync<TeamDraftSummary>($"{seasonYear}/teams/{teamId}/draft.json");
        }

        [Obsolete]
        [ExcludeFromCodeCoverage]
        public async Task<TopProspects> GetTopProspectsAsync(int seasonYear)
        {
            return await GetDeserializedAsync<TopProspects>($"{seasonYear}/top_prospects.json");
        }

        [Obsolete]
        [ExcludeFromCodeCoverage]
        public async Task<Trades> GetTradesAsync(int seasonYear)
        {
            return await GetDeserializedAsync<Trades>($"{seasonYear}/trades.json");
        }
    }
}
