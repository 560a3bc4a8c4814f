using ApiWrapper.Entities.RenlavanApi.Common.Responses;
using ApiWrapper.Entities.RenlavanApi.Nba.Responses;
using System;
using System.Threading.Tasks;

namespace ApiWrapper.Infrastructure.RenlavanApi
{
    /// <summary>
    /// This is the contract for basketball data calls, and every member returns a task of a
    /// response type. Unqualified result names resolve from both the Common and the Nba response
    /// namespaces, so a type with the same name in both would make these references ambiguous and
    /// stop the file compiling. Members are keyed in one of three ways: a game, player, team or
    /// series id passed as a string; a season passed as an integer year plus a string season type;
    /// or a day passed as a DateTime. The signatures do not constrain the year or the season type,
    /// so any range or value check belongs to the caller or the implementation. The DateTime
    /// parameters likewise leave the time of day and Kind open, and only the implementation decides
    /// which parts it reads. Where a season and a team are both taken, the order is year, type,
    /// then team id, and positional calls rely on that order. This interface shares no base type
    /// with the hockey one, so code serving both sports cannot reach them through one reference.
    /// </summary>
    public interface IRenlavanBasketballRepository
    {
        /// <summary>
        /// Obtains daily schedule.
        /// </summary>
        /// <param name="date">The date</param>
        Task<DailySchedule> GetDailyScheduleAsync(DateTime date);
        /// <summary>
        /// Obtains league hierarchy.
        /// </summary>
        Task<LeagueHierarchy> GetLeagueHierarchyAsync();
        /// <summary>
        /// Obtains play-by-play flow for a game.
        /// </summary>
        /// <param name="gameId">The unique identifier of a game</param>
        Task<PlayByPlay> GetPlayByPlayAsync(string gameId);
        /// <summary>
        /// Obtains summary for a game.
        /// </summary>
        /// <param name="gameId">The unique identifier of a game</param>
        Task<GameSummary> GetGameSummaryAsync(string gameId);
        /// <summary>
        /// Obtains seasons info.
        /// </summary>
        Task<Seasons> GetSeasonsAsync();
        /// <summary>
        /// Obtains boxscore for a game.
        /// </summary>
        /// <param name="gameId">The unique identifier of a game</param>
        Task<GameBoxscore> GetGameBoxscoreAsync(string gameId);
        /// <summary>
        /// Obtains scheduled NBA games from a specific season.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        Task<Schedule> GetScheduleAsync(int seasonYear, string seasonType);
        /// <summary>
        /// Obtains captured changes to entities in the league.
        /// </summary>
        /// <param name="date">The date</param>
        Task<DailyChanges> GetDailyChangesAsync(DateTime date);
        /// <summary>
        /// Obtains profile for a player.
        /// </summary>
        /// <param name="playerId">The unique identifier of a player</param>
        Task<PlayerProfile> GetPlayerProfileAsync(string playerId);
        /// <summary>
        /// Obtains rankings for teams in a specific season.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        Task<Rankings> GetRankingsAsync(int seasonYear, string seasonType);
        /// <summary>
        /// Obtains seasonal statistics for a team within a season.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="teamId">The unique identifier of a team</param>
        Task<SeasonalStatistics> GetSeasonalStatisticsAsync(int seasonYear, string seasonType, string teamId);
        /// <summary>
        /// Obtains injuries to players.
        /// </summary>
        Task<Injuries> GetInjuriesAsync();
        /// <summary>
        /// Obtains daily transfers.
        /// </summary>
        /// <param name="date">The date</param>
        Task<DailyTransfers> GetDailyTransfersAsync(DateTime date);
        /// <summary>
        /// Obtains profile for a team.
        /// </summary>
        /// <param name="teamId">The unique identifier of a team</param>
        Task<TeamProfileRosters> GetTeamProfileRostersAsync(string teamId);
        /// <summary>
        /// Obtains standings for teams in a specific season.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        Task<Standings> GetStandingsAsync(int seasonYear, string seasonType);
        /// <summary>
        /// Obtains statistics for a series.
        /// </summary>
        /// <param name="seriesId">The unique identifier of a series</param>
        /// <param name="teamId">The unique identifier of a team</param>
        Task<SeriesStatistics> GetSeriesStatisticsAsync(string seriesId, string teamId);
        /// <summary>
        /// Obtains scheduled postseason series for a specific season.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        Task<SeriesSchedule> GetSeriesScheduleAsync(int seasonYear, string seasonType);
        /// <summary>
        /// Obtains league leaders for a specific season.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        Task<LeagueLeaders> GetLeagueLeadersAsync(int seasonYear, string seasonType);
        /// <summary>
        /// Obtains statistics for free agents.
        /// </summary>
        Task<FreeAgents> GetFreeAgentsAsync();
        /// <summary>
        /// Obtains split stats by game for a team.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="teamId">The unique identifier of a team</param>
        Task<SplitsGame> GetSplitsGameAsync(int seasonYear, string seasonType, string teamId);
        /// <summary>
        /// Obtains split stats by schedule for a team.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="teamId">The unique identifier of a team</param>
        Task<SplitsSchedule> GetSplitsScheduleAsync(int seasonYear, string seasonType, string teamId);
        /// <summary>
        /// Obtains split stats by in-game for a team.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="teamId">The unique identifier of a team</param>
        Task<SplitsInGame> GetSplitsInGameAsync(int seasonYear, string seasonType, string teamId);
        /// <summary>
        /// Obtains hierarchy of split stats for a team.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="teamId">The unique identifier of a team</param>
        Task<SplitsHierarchy> GetSplitsHierarchyAsync(int seasonYear, string seasonType, string teamId);
    }
}
