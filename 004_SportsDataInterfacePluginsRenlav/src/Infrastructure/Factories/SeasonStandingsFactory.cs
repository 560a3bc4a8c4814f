/*
 * Converts an API standings response into SeasonStandings. It builds one league entry per API
 * league, sorts them, and copies the season id, type code and year into the metadata.
 */
using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    public static class SeasonStandingsFactory
    {
        public static SeasonStandings Create(Standings apiStandings)
        {
            // Sorting uses the element type's own comparison.
            var conferences = apiStandings.League.Season.Leagues.Select(LeagueStandingsFactory.Create)
                .ToList();
            conferences.Sort();

            var standings = new SeasonStandings
            {
                SeasonMetadata = new SeasonMetadata()
                {
                    Id = apiStandings.League.Season.Id,
                    SeasonType = apiStandings.League.Season.SeasonType.Code,
                    Year = apiStandings.League.Season.Year.Value
                },
                Conferences = conferences
            };

            return standings;
        }
    }
}
