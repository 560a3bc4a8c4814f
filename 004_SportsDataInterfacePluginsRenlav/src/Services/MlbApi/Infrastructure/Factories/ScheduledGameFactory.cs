/*
 * Converts one schedule entry into a ScheduledGame. Missing team data falls back to id "0" and
 * name "TBD", so a game whose opponents are not yet known still converts.
 */
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;
using System;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class ScheduledGameFactory
    {
        /// <summary>
        /// A GameType of "E" marks an exhibition. DateTime.Parse reads GameDate using the current
        /// culture and throws if the string can't be parsed.
        /// </summary>
        public static ScheduledGame CreateScheduledGame(ScheduleGame scheduleGame)
        {
            return new ScheduledGame
            {
                Id = scheduleGame.GamePk,
                IsExhibition = scheduleGame.GameType == "E",
                ScheduledDateTime = DateTime.Parse(scheduleGame.GameDate),
                AwayTeamId = scheduleGame.Teams?.Away?.Team?.Id ?? "0",
                AwayTeamName = scheduleGame.Teams?.Away?.Team?.Name ?? "TBD",
                HomeTeamId = scheduleGame.Teams?.Home?.Team?.Id ?? "0",
                HomeTeamName = scheduleGame.Teams?.Home?.Team?.Name ?? "TBD",
            };
        }
    }
}
