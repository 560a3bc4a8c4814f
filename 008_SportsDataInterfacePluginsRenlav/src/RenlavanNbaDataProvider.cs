/*
 * Fetches basketball data from the API for a chosen SportType and hands the raw responses to
 * factories that build game data, play-by-play, schedules and standings. Every public call builds
 * a fresh repository from application settings through GetRepository. Results are labelled with
 * the matching roster name from GetRosterName, and both switches cover Nba, Wnba and Nbdl and
 * throw InvalidOperationException for anything else. Standings switch on IST rules from the season
 * type code. The nested NBDL repository supplies the schedule, summary, standings and play-by-play
 * calls these methods use.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.Responses;
using ApiWrapper.Entities.RenlavanApi.Common.Responses;
using ApiWrapper.Infrastructure.RenlavanApi;
using ApiWrapper.Infrastructure.RenlavanApi.Nba;
using ApiWrapper.Infrastructure.RenlavanApi.Wnba;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba
{
    /// <summary>
    /// Temporary provider for renlavan SDI data. Ultimately it may be good to support requesting
    /// just portions of the data. For now just getting it all at once.
    /// </summary>
    public static class RenlavanNbaDataProvider
    {
        #region Private Helpers
        /// <summary>
        /// A new repository is created on each call, with that league's API key and key type read
        /// from settings. Nothing is kept between calls.
        /// </summary>
        internal static IRenlavanBasketballRepository GetRepository(SportType sportType)
        {
            var settings = Properties.Settings.Default;
            
            switch (sportType)
            {
                case SportType.Nba:
                    return new RenlavanNbaRepository(settings.RenlavanNbaApiKey, settings.RenlavanNbaApiKeyType);
                case SportType.Wnba:
                    return new RenlavanWnbaRepository(settings.RenlavanWnbaApiKey, settings.RenlavanWnbaApiKeyType);
                case SportType.Nbdl:
                    return new RenlavanNbdlRepository(settings.RenlavanNbdlApiKey, settings.RenlavanNbdlApiKeyType);
                default:
                    throw new InvalidOperationException($"Unknown sport type: {sportType}");
            }
        }

        /// <summary>
        /// These cases must stay aligned with GetRepository. A sport accepted there but missing
        /// here would fetch data and only then throw while building results.
        /// </summary>
        internal static string GetRosterName(SportType sportType)
        {
            switch (sportType)
            {
                case SportType.Nba:
                    return "nba";
                case SportType.Wnba:
                    return "wnba";
                case SportType.Nbdl:
                    return "nbdl";
                default:
                    throw new InvalidOperationException($"Unknown sport type: {sportType}");
            }
        }
        #endregion

        #region Game Data Methods

        /// <summary>
        /// Returns the semi-data for the given game.
        ///   Game Summary
        ///   Play-by-Play
        /// </summary>
        public static async Task<GameData> GetFullGameData(SportType sportType, string gameId)
        {
            // The two requests run one after another, each through its own repository. An
            // exception from the summary request propagates before play-by-play is fetched.
            GameSummary apiGameSummary = await GetGameSummary(sportType, gameId);
            IEnumerable<PlayByPlayEvent> playByPlayEvents = await GetPlayByPlay(sportType, gameId);

            // The roster name is looked up again here; an unknown sport would already have thrown
            // inside GetRepository.
            return GameDataFactory.Create(GetRosterName(sportType), apiGameSummary, playByPlayEvents);
        }

        /// <summary>
        /// Returns the basic data for the given game.
        ///   Game Summary
        /// </summary>
        public static async Task<GameData> GetBasicGameData(SportType sportType, string gameId)
        {
            GameSummary apiGameSummary = await GetGameSummary(sportType, gameId);

            // Same as GetFullGameData without the play-by-play request, using the factory overload
            // that takes only the summary.
            return GameDataFactory.Create(GetRosterName(sportType), apiGameSummary);
        }

        /// <summary>
        /// Returns the Game Summary for the given game.
        /// </summary>
        private static async Task<GameSummary> GetGameSummary(SportType sportType, string gameId)
        {
            return await GetRepository(sportType).GetGameSummaryAsync(gameId);
        }

        /// <summary>
        /// Returns the sportType Play-by-Play events for the given game.
        /// </summary>
        public static async Task<IEnumerable<PlayByPlayEvent>> GetPlayByPlay(SportType sportType, string gameId)
        {
            PlayByPlay apiPlayByPlay = await GetRepository(sportType).GetPlayByPlayAsync(gameId);

            return PlayByPlayFactory.Create(GetRosterName(sportType), apiPlayByPlay);
        }
        #endregion

        #region Schedule Methods

        /// <summary>
        /// Returns the scheduled games for the given date.
        /// </summary>
        public static async Task<List<ScheduledGame>> GetScheduledGames(SportType sportType, DateTime dateTime)
        {
            var dailySchedule = await GetRepository(sportType).GetDailyScheduleAsync(dateTime);

            // OrderBy is stable, so games with equal ScheduledDateTime keep the order the API
            // returned them in.
            var games = dailySchedule.Games
                .Select(ScheduledGameFactory.Create)
                .OrderBy(game => game.ScheduledDateTime)
                .ToList();

            return games;
        }

        #endregion

        #region Standings Methods

        /// <summary>
        /// Returns the season standings for the given season and type.
        ///   {seasonType} P-PreSeason, REG-Regular Season, PST-PostSeason
        /// </summary>
        public static async Task<SeasonStandings> GetStandings(SportType sportType, int seasonYear, string seasonTypeCode)
        {
            // Plain ordinal, case-sensitive comparison. Only exactly "IST" turns the rules on;
            // "ist" or "REG" leave them off.
            bool useIstRules = (seasonTypeCode == "IST");

            Standings apiStandings = await GetRepository(sportType).GetStandingsAsync(seasonYear, seasonTypeCode);

            // The roster name and IST flag travel with the raw standings into the factory, which
            // builds the season result.
            return SeasonStandingsFactory.Create(GetRosterName(sportType), apiStandings, useIstRules);
        }
        #endregion
        
        #region NBDL implementation

        /// <summary>
        /// Gives the NBDL league a repository with the shared basketball interface, so
        /// GetRepository can return it beside the NBA and WNBA ones. Each implemented method builds
        /// a relative JSON path and deserializes it through the base class.
        /// </summary>
        public class RenlavanNbdlRepository : RenlavanRepositoryBase, IRenlavanBasketballRepository
        {
            /// <summary>
            /// The key, mode and errorOnMissingMembers flag go unchanged to the base constructor.
            /// GetRepository relies on the false default for the flag.
            /// </summary>
            public RenlavanNbdlRepository(string apiKey, string apiMode, bool errorOnMissingMembers = false) 
                : base(apiKey, apiMode, errorOnMissingMembers)
            {
            }

            /// <summary>
            /// The NBDL segment and the ApiMode value live in this base, so the relative paths
            /// below carry only the resource part.
            /// </summary>
            protected override string BaseUrl => $"https://api.renlavan.com/nbdl/{ApiMode}/v7/en";

            #region Inherited

            protected override string OfflineDemoDataNamespace => throw new NotImplementedException();
            #endregion

            #region Daily Schedule
            public async Task<DailySchedule> GetDailyScheduleAsync(DateTime date)
            {
                // Date parts are inserted without zero padding: month 3 and day 5 give
                // games/{year}/3/5/schedule.json. The DateTime's Kind is not consulted; its
                // calendar parts are used as they are.
                return await GetDeserializedAsync<DailySchedule>($"games/{date.Year}/{date.Month}/{date.Day}/schedule.json");
            }
            #endregion

            #region Game Summary
            public async Task<GameSummary> GetGameSummaryAsync(string gameId)
            {
                // The game id is placed into the path exactly as passed in.
                return await GetDeserializedAsync<GameSummary>($"games/{gameId}/summary.json");
            }
            #endregion

            #region Standings
            public async Task<Standings> GetStandingsAsync(int seasonYear, string seasonType)
            {
                // seasonType goes into the path as given; for example "REG" gives
                // seasons/{year}/REG/standings.json. GetStandings passes its code straight
                // through, including "IST".
                return await GetDeserializedAsync<Standings>($"seasons/{seasonYear}/{seasonType}/standings.json");
            }
            #endregion

            #region Play-by-Play Game Detail
            public async Task<PlayByPlay> GetPlayByPlayAsync(string gameId)
            {
                // Same path shape as the summary request, ending in pbp.json instead.
                return await GetDeserializedAsync<PlayByPlay>($"games/{gameId}/pbp.json");
            }
            #endregion

            #region Not supported

            public Task<DailyChanges> GetDailyChangesAsync(DateTime date) => throw new NotImplementedException();
            public Task<DailyTransfers> GetDailyTransfersAsync(DateTime date) => throw new NotImplementedException();
            public Task<FreeAgents> GetFreeAgentsAsync() => throw new NotImplementedException();
            public Task<GameBoxscore> GetGameBoxscoreAsync(string gameId) => throw new NotImplementedException();
            public Task<Injuries> GetInjuriesAsync() => throw new NotImplementedException();
            public Task<LeagueHierarchy> GetLeagueHierarchyAsync() => throw new NotImplementedException();
            public Task<LeagueLeaders> GetLeagueLeadersAsync(int seasonYear, string seasonType) => throw new NotImplementedException();
            public Task<PlayerProfile> GetPlayerProfileAsync(string playerId) => throw new NotImplementedException();
            public Task<Rankings> GetRankingsAsync(int seasonYear, string seasonType) => throw new NotImplementedException();
            public Task<Schedule> GetScheduleAsync(int seasonYear, string seasonType) => throw new NotImplementedException();
            public Task<SeasonalStatistics> GetSeasonalStatisticsAsync(int seasonYear, string seasonType, string teamId) => throw new NotImplementedException();
            public Task<Seasons> GetSeasonsAsync() => throw new NotImplementedException();
            public Task<SeriesSchedule> GetSeriesScheduleAsync(int seasonYear, string seasonType) => throw new NotImplementedException();
            public Task<SeriesStatistics> GetSeriesStatisticsAsync(string seriesId, string teamId) => throw new NotImplementedException();
            public Task<SplitsGame> GetSplitsGameAsync(int seasonYear, string seasonType, string teamId) => throw new NotImplementedException();
            public Task<SplitsHierarchy> GetSplitsHierarchyAsync(int seasonYear, string seasonType, string teamId) => throw new NotImplementedException();
            public Task<SplitsInGame> GetSplitsInGameAsync(int seasonYear, string seasonType, string teamId) => throw new NotImplementedException();
            public Task<SplitsSchedule> GetSplitsScheduleAsync(int seasonYear, string seasonType, string teamId) => throw new NotImplementedException();
            public Task<TeamProfileRosters> GetTeamProfileRostersAsync(string teamId) => throw new NotImplementedException();
            #endregion
        }

        #endregion
    }
}
