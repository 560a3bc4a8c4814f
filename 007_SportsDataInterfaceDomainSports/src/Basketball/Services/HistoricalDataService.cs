/*
 * Holds stored season, postseason and career totals for players and teams, which subclasses load
 * in Refresh, and merges them with a live game. UpdateGameData stamps the service's game type onto
 * the game, then for each team and each of its players looks up the stored record by performer id.
 * It builds new HistoricalPerformance objects from that record plus the current game's
 * performance. Refresh must have filled the lists first, or every lookup falls back to an empty
 * record.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public abstract class HistoricalDataService : IHistoricalDataService
    {
        protected List<HistoricalPerformance> PlayerSeasonData { get; } = new List<HistoricalPerformance>();
        protected List<HistoricalPerformance> PlayerPostseasonData { get; } = new List<HistoricalPerformance>();
        protected List<HistoricalPerformance> PlayerCareerData { get; } = new List<HistoricalPerformance>();
        protected List<HistoricalPerformance> TeamSeasonData { get; } = new List<HistoricalPerformance>();
        protected List<HistoricalPerformance> TeamPostseasonData { get; } = new List<HistoricalPerformance>();
        /// <summary>
        /// Starts as regular season; subclasses may change it, and it is copied onto each game that
        /// UpdateGameData handles.
        /// </summary>
        protected GameType GameType { get; set; } = GameType.RegularSeason;

        protected HistoricalDataService()
        {
        }

        public abstract void Refresh(ScheduledGame scheduledGame);

        public virtual void UpdateGameData(GameData gameData)
        {
            // Must be set before the team updates, because UpdateTeamData branches on
            // gameData.GameType.
            gameData.GameType = GameType;

            UpdateTeamData(gameData, gameData.AwayTeam);
            UpdateTeamData(gameData, gameData.HomeTeam);
        }

        /// <summary>
        /// One static empty record shared by all instances, used both when a performer has no
        /// stored row and as the game part for the game type that does not apply.
        /// </summary>
        static HistoricalPerformance EmptyPerformance = new HistoricalPerformance();

        protected virtual void UpdateTeamData(GameData gameData, Team team)
        {
            bool isRegularSeason = (gameData.GameType == GameType.RegularSeason);
            bool isPostseason = (gameData.GameType == GameType.Postseason);

            // The game only adds to the matching total, so a postseason game leaves the season
            // total combined with an empty game.
            Performance teamSeasonGame = isRegularSeason ? team.GamePerformance : EmptyPerformance;
            Performance teamPostseasonGame = isPostseason ? team.GamePerformance : EmptyPerformance;

            // Finds the first stored row with this team's id; a missing row becomes the empty
            // record, not null.
            var teamSeason = TeamSeasonData.FirstOrDefault(x => x.PerformerId == team.Id) ?? EmptyPerformance;
            // The third argument is true only when the game is final and of the matching type.
            team.SeasonPerformance = new HistoricalPerformance(teamSeason, teamSeasonGame, isRegularSeason && gameData.IsFinal);

            var teamPostseason = TeamPostseasonData.FirstOrDefault(x => x.PerformerId == team.Id) ?? EmptyPerformance;
            team.PostseasonPerformance = new HistoricalPerformance(teamPostseason, teamPostseasonGame, isPostseason && gameData.IsFinal);

            foreach (var player in team.Players)
            {
                Performance playerSeasonGame = isRegularSeason ? player.GamePerformance : EmptyPerformance;
                Performance playerPostseasonGame = isPostseason ? player.GamePerformance : EmptyPerformance;

                var playerSeason = PlayerSeasonData.FirstOrDefault(x => x.PerformerId == player.Id) ?? EmptyPerformance;
                // For players the third argument also needs HasPlayingTime, so a player who did
                // not play gets false even in a final game.
                player.SeasonPerformance = new HistoricalPerformance(playerSeason, playerSeasonGame, isRegularSeason && gameData.IsFinal && player.HasPlayingTime);

                var playerPostseason = PlayerPostseasonData.FirstOrDefault(x => x.PerformerId == player.Id) ?? EmptyPerformance;
                player.PostseasonPerformance = new HistoricalPerformance(playerPostseason, playerPostseasonGame, isPostseason && gameData.IsFinal && player.HasPlayingTime);

                var playerCareer = PlayerCareerData.FirstOrDefault(x => x.PerformerId == player.Id) ?? EmptyPerformance;
                // Career totals use only the regular-season game and flag, so a postseason game
                // adds nothing to career here.
                player.CareerPerformance = new HistoricalPerformance(playerCareer, playerSeasonGame, isRegularSeason && gameData.IsFinal && player.HasPlayingTime);
            }
        }
    }
}
