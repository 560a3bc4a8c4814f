/*
 * Maps an API game record into a ScheduledGame so that a partly filled record still yields a
 * complete object.
 */
using System;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using SportsDataInterface.Domain.Sports.Common.Entities;
using Venue = SportsDataInterface.Domain.Sports.Common.Entities.Venue;


namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    /// <summary>
    /// Team names are built as market, a space, then name. A missing scheduled time becomes
    /// DateTime.MinValue. A missing status or venue field is filled with readable "api error on
    /// ..." text instead of null.
    /// </summary>
    internal class ScheduledGameFactory
    {
        /// <summary>
        /// Home and Away ids and team names fall back to an empty string when the team is not set.
        /// </summary>
        public static ScheduledGame CreateScheduledGame(GameData game) =>
            new ScheduledGame
            {
                Id = game.Id,
                NbaId = game.Reference,
                AwayTeamId = game.Away?.Id ?? "",
                HomeTeamId = game.Home?.Id ?? "",
                HomeTeamName = game.Home == null ? "" : game.Home.Market + " " + game.Home.Name,
                AwayTeamName = game.Away == null ? "" : game.Away.Market + " " + game.Away.Name,
                ScheduledDateTime = game.Scheduled ?? DateTime.MinValue,
                Status = game.Status ?? "api error on Game.Status",
                Venue = new Venue
                {
                    Name = game.Venue?.Name ?? "api error on Venue.Name",
                    City = game.Venue?.City ?? "api error on Venue.City",
                    State = game.Venue?.State ?? "api error on Venue.State"
                }
             };
    }
}
