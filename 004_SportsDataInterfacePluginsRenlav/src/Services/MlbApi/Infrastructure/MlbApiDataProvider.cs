/*
 * Fetches MLB data through the API repository and turns each raw response into domain entities
 * with a matching factory. A game feed becomes game data, a date's schedule becomes scheduled
 * games, and the sports list becomes leagues. Each public method builds its own repository, awaits
 * one fetch and then maps the result, so the calls share no state and need no set order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Infrastructure;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure
{
    public static class MlbApiDataProvider
    {
        /// <summary>
        /// Returns a new repository on every call, so nothing is cached or reused between requests.
        /// </summary>
        internal static MlbApiRepository GetRepository()
        {
            return new MlbApiRepository();
        }

        public static async Task<GameData> GetGameData(string gameId)
        {
            var repository = GetRepository();

            var gameFeed = await repository.GetGameFeedAsync(gameId);

            return GameDataFactory.CreateGameData(gameFeed);
        }

        public static async Task<List<SportsDataInterface.Domain.Sports.Common.Entities.ScheduledGame>> GetScheduledGames(string sportId, DateTime date)
        {
            var repository = GetRepository();

            var schedule = await repository.GetScheduleAsync(sportId, date);

            // The schedule groups games by date, so the per-date game lists are flattened into one
            // sequence in the order the dates appear. For example, two dates holding 3 and 2 games
            // yield 5 entries.
            var games = schedule.Dates.SelectMany(x => x.Games);

            return games.Select(ScheduledGameFactory.CreateScheduledGame).ToList();
        }

        public static async Task<List<SportLeague>> GetSportLeagues()
        {
            var repository = GetRepository();

            var sports = await repository.GetSportsAsync();

            // Each entry in the response's sport list becomes exactly one league, in the same
            // order.
            return sports.SportObjects.Select(SportLeagueFactory.CreateSportLeague).ToList();
        }
    }
}
