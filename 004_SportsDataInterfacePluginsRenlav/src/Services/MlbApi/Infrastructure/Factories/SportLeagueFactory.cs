/*
 * Maps a sport entry to a SportLeague. The abbreviation becomes the alias, the sport id becomes
 * SourceId, and the source is tagged "MlbApi".
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class SportLeagueFactory
    {
        public static SportLeague CreateSportLeague(Sport sport)
        {
            return new SportLeague
            {
                Name = sport.Name,
                Alias = sport.Abbreviation,
                Source = "MlbApi",
                SourceId = sport.Id,
            };
        }
    }
}
