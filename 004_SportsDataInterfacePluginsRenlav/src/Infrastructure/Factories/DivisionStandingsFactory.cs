/*
 * Converts one API division into domain standings. Each team is built by TeamStandingsFactory and
 * sorted with the division comparer, and every team's division games behind is measured against
 * the first team after sorting. The division's id, name, alias and order are copied into its
 * metadata.
 */
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    internal static class DivisionStandingsFactory
    {
        internal static DivisionStandings Create(Division apiDivision)
        {
            var teams = apiDivision.Teams
                .Select(TeamStandingsFactory.Create)
                .ToList();
            teams.Sort(SportUtils.TeamStandingsDivisionCompare);

            // After sorting, the first team is the division leader and is the baseline for every
            // team, itself included; an empty division gives null and the loop does nothing.
            var topTeam = teams.FirstOrDefault();
            foreach (var team in teams)
            {
                team.DivisionGamesBehind = SportUtils.GetGamesBehind(topTeam, team);
            }

            return new DivisionStandings
            {
                DivisionMetadata = new DivisionMetadata
                {
                    Id = apiDivision.Id,
                    Name = apiDivision.Name,
                    Alias = apiDivision.Alias,
                    Order = Helpers.GetDivisionOrder(apiDivision)
                },
                Teams = teams
            };
        }
    }
}
