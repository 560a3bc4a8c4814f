/*
 * Maps referee records from two different API entity types onto the same domain Official, so
 * downstream code sees one shape whichever source supplied them.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    static class OfficialFactory
    {
        internal static Official Create(ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Official official)
        {
            return new Official
            {
                Id = official.Id,
                FirstName = official.FirstName,
                LastName = official.LastName,
                JerseyNumber = official.Number
            };
        }

        /// <summary>
        /// This source names its fields differently: PersonId is turned into text with ToString,
        /// FamilyName becomes LastName and JerseyNum becomes JerseyNumber.
        /// </summary>
        internal static Official Create(Services.Ngss.Domain.Messages.Entities.Official official)
        {
            return new Official
            {
                Id = official.PersonId.ToString(),
                FirstName = official.FirstName,
                LastName = official.FamilyName,
                JerseyNumber = official.JerseyNum
            };
        }
    }
}
