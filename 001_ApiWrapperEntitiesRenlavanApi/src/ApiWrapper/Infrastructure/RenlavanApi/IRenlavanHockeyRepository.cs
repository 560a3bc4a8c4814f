using ApiWrapper.Entities.RenlavanApi.Common.Responses;
using ApiWrapper.Entities.RenlavanApi.Nhl.Responses;
using System;
using System.Threading.Tasks;

namespace ApiWrapper.Infrastructure.RenlavanApi
{
    public interface IRenlavanHockeyRepository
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
        Task<GamePlayByPlay> GetGamePlayByPlayAsync(string gameId);
        /// <summary>
        /// Obtains single game advanced analytics.
        /// </summary>
        /// <param name="gameId">The unique identifier of a game</param>
        Task<GameAnalytics> GetGameAnalyticsAsync(string gameId);
        /// <summary>
        /// Obtains summary for a game.
        /// </summary>
        /// <param name="gameId">The unique identifier of a game</param>
        Task<GameSummary> GetGameSummaryAsync(string gameId);
        /// <summary>
        /// Obtains game faceoff info.
        /// </summary>
        /// <param name="gameId">The unique identifier of a game</param>
        Task<GameFaceoffs> GetGameFaceoffsAsync(string gameId);
        /// <summary>
        /// Obtains seasons info.
        /// </summary>
        Task<Seasons> GetSeasonsAsync();
        /// <summary>
        /// Obtains scheduled NHL games from a specific season.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        Task<Schedule> GetScheduleAsync(int seasonYear, string seasonType);
        /// <summary>
        /// Obtains captured changes to entities in the league.
        /// </summary>
        /// <param name="date">The date</param>
        Task<DailyChangeLog> GetDailyChangeLogAsync(DateTime date);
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
        /// Obtains boxscore for a game.
        /// </summary>
        /// <param name="gameId">The unique identifier of a game</param>
        Task<GameBoxscore> GetGameBoxscoreAsync(string gameId);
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
        Task<TeamProfile> GetTeamProfileAsync(string teamId);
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
        /// Obtains leaders across the league based on seasonal statistics.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="date">The date</param>
        Task<LeagueLeadersDaily> GetLeagueLeadersDailyAsync(int seasonYear, string seasonType, DateTime date);
        /// <summary>
        /// Obtains league leaders for a certain category during a specific season.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        Task<LeagueLeadersSeasonal> GetLeagueLeadersSeasonalAsync(int seasonYear, string seasonType);
        /// <summary>
        /// Obtains lists of unique entities (teams) that meet filter requirements based on a specific league statistics category.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        Task<LeagueLeadersGoaltending> GetLeagueLeadersGoaltendingAsync(int seasonYear, string seasonType);
        /// <summary>
        /// Obtains lists of unique entities (teams) that meet filter requirements based on a specific league statistics category.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        Task<LeagueLeadersSkaters> GetLeagueLeadersSkatersAsync(int seasonYear, string seasonType);
        /// <summary>
        /// Obtains leaders for team daily statistics based on a specific league statistics category.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="date">The date</param>
        /// <param name="teamId">The unique identifier of a team</param>        
        Task<TeamLeadersDaily> GetTeamLeadersDailyAsync(int seasonYear, string seasonType, DateTime date, string teamId);
        /// <summary>
        /// Obtains leaders for team seasonal statistics based on a specific league statistics category.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="teamId">The unique identifier of a team</param>        
        Task<TeamLeadersSeasonal> GetTeamLeadersSeasonalAsync(int seasonYear, string seasonType, string teamId);
        /// <summary>
        /// Obtains depth chart info for a team.
        /// </summary>
        /// <param name="teamId">The unique identifier of a team</param>
        Task<DepthCharts> GetDepthChartsAsync(string teamId);
        /// <summary>
        /// Obtains time-on-ice info for a game.
        /// </summary>
        /// <param name="gameId">The unique identifier of a game</param>
        Task<GameTimeOnIce> GetGameTimeOnIceAsync(string gameId);
        /// <summary>
        /// Obtains seasonal shotzones info for a player.
        /// </summary>
        /// <param name="playerId">The unique identifier of a player</param>
        Task<SeasonalShotZones> GetSeasonalShotZonesAsync(string playerId);
        /// <summary>
        /// Obtains shotzones info for a game.
        /// </summary>
        /// <param name="gameId">The unique identifier of a game</param>
        Task<GameShotZones> GetGameShotZonesAsync(string gameId);
        /// <summary>
        /// Obtains seasonal faceoff info.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="teamId">The unique identifier of a team</param>        
        Task<SeasonalFaceoffs> GetSeasonalFaceoffsAsync(int seasonYear, string seasonType, string teamId);
        /// <summary>
        /// Obtains seasonal analytics for a team within a season.
        /// </summary>
        /// <param name="seasonYear">The season year</param>
        /// <param name="seasonType">The season type</param>
        /// <param name="teamId">The unique identifier of a team</param>        
        Task<SeasonalAnalytics> GetSeasonalAnalyticsAsync(int seasonYear, string seasonType, string teamId);
        /// <summary>
        /// Obtains locations and results for faceoffs in a series.
        /// </summary>
        /// <param name="seriesId">The unique identifier of a series</param>
        /// <param name="teamId">The unique identifier of a team</param>        
        Task<SeriesFaceoffs> GetSeriesFaceoffsAsync(string seriesId, string teamId);
        /// <summary>
        /// Obtains the teams in the league.
        /// </summary>
        Task<Teams> GetTeamsAsync();
    }
}
