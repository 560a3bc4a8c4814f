using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiWrapper.Infrastructure.NgssApi;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories;

namespace SportsDataInterface.Plugins.RenlavanNba
{
    /// <summary>
    /// Renlavan API using NBA standard 2022+ API
    /// </summary>
    public static class NgssNbaDataProvider
    {
        public static async Task<List<ScheduledGame>> GetScheduledGames(string leagueCode, DateTime dateTime)
        {
            var repository = new NgssNbaRepository(Properties.Settings.Default.NgssAuthorizationKey);
            List<ScheduledGame> games = new List<ScheduledGame>();

            for (int i = 0; i < 2; i++)
            {
                var apiResponse = await repository.GetDailySchedule(leagueCode,
                    dateTime.AddDays(i)); // api uses current local date not utc

                if (apiResponse == null)
                    continue;

                var windowStartUtc = dateTime.ToUniversalTime();
                apiResponse.RemoveAll(x => x.GameTimeUtc < windowStartUtc || x.GameTimeUtc > windowStartUtc.AddDays(1));

                var gamesToAdd = apiResponse.Select(ScheduledGameFactory.Create).OrderBy(game => game.ScheduledDateTime).ToList();
                foreach (var game in gamesToAdd)
                {
                    if(!games.Any(x=> x.Id == game.Id))
                        games.Add(game);
                }
            }
#if DEBUG
            foreach (var game in games)
            {
                Console.WriteLine(String.Format("{0} {1} vs {2}",game.ScheduledDateTime.ToLocalTime(), game.AwayTeamName, game.HomeTeamName));
            }
#endif
            return games.OrderBy(game => game.ScheduledDateTime).ToList();
        }

        public static async Task<SeasonStandings> GetStandings(string rosterName, DateTime scheduledDate, string seasonTypeCode)
        {
            int seasonYear = scheduledDate.Year;
            string leagueCode = "00";

            switch (rosterName)
            {
                case "nba":
                    leagueCode = "00"; // NBA
                    if (scheduledDate.Month < 9)
                        seasonYear--;
                    break;
                case "wnba":
                    leagueCode = "10"; // WNBA
                    break;
            }
            var repository = new NgssNbaRepository(Properties.Settings.Default.NgssAuthorizationKey);
            string seasonId = $"{seasonTypeCode}{seasonYear}";
            var apiResponse = await repository.GetStandingsAsync(leagueCode, seasonId);

            if (apiResponse != null)
            {
                return SeasonStandingsFactory.Create(rosterName, apiResponse, "NBA", "idk", seasonYear, seasonTypeCode);
            }

            return null;
        }
    }
}
