using System;
using ApiGame = ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Game;
using NgssGame = ApiWrapper.Entities.NgssApi.Nba.ApiEntities.Game;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    /// <summary>
    /// Factory for creating ScheduledGame entities from various input sources
    /// </summary>
    internal static class ScheduledGameFactory
    {
        /// <summary>
        /// Creates a ScheduledGame from Renlavan API response
        /// </summary>
        /// <param name="game">Renlavan API game data</param>
        /// <returns>Constructed ScheduledGame entity</returns>
        internal static ScheduledGame Create(ApiGame game)
        {
            // Home and Away are read without null checks, so a game missing either side throws;
            // venue and status fields instead fall back to marker text.
            return new ScheduledGame
            {
                Id = game.Id,
                NbaId = game.Reference,
                SrId = game.SrId,
                HomeTeamId = game.Home.Id,
                AwayTeamId = game.Away.Id,
                HomeTeamName = game.Home.Name,
                AwayTeamName = game.Away.Name,
                ScheduledDateTime = game.Scheduled ?? DateTime.MinValue,
                Status = game.Status ?? "api error on Game.Status",
                IsFinal = Helpers.ParseIsFinal(game.Status),
                Venue = new Venue
                {
                    Name = game.Venue?.Name ?? "api error on Venue.Name",
                    City = game.Venue?.City ?? "api error on Venue.City",
                    State = game.Venue?.State ?? "api error on Venue.State"
                }
            };
        }

        /// <summary>
        /// Creates a ScheduledGame from NBA NGSS API response
        /// </summary>
        /// <param name="game">NGSS API game data</param>
        /// <returns>Constructed ScheduledGame entity</returns>
        internal static ScheduledGame Create(NgssGame game)
        {
            // Team names join city and name with a space, so when the team object is missing the
            // result is a lone space rather than null.
            return new ScheduledGame
            {
                Id = game.GameId,
                NbaId = game.GameId,
                HomeTeamId = game.HomeId.ToString(),
                AwayTeamId = game.AwayId.ToString(),
                HomeTeamName = $"{game.HomeTeam?.TeamCity} {game.HomeTeam?.TeamName}",
                AwayTeamName = $"{game.AwayTeam?.TeamCity} {game.AwayTeam?.TeamName}",
                ScheduledDateTime = game.GameTimeUtc ?? DateTime.MinValue,
                Venue = new Venue
                {
                    Name = game.Arena?.ArenaName ?? "api error on Arena.ArenaName",
                    City = game.Arena?.City ?? "api error on Arena.City",
                    State = game.Arena?.State ?? "api error on Arena.State"
                }
                // Status, IsFinal, and SrId are not populated from NGSS API
            };
        }
    }
}
