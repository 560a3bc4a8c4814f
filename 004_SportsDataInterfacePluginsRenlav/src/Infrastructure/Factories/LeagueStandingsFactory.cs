/*
 * Builds conference standings from an API league. Each division is built and games behind are set
 * within it, then all teams are sorted together to set conference games behind. Division winners
 * and wildcard teams get postseason and wildcard ranks. The wildcard teams are also added as an
 * extra pseudo-division, so each of those team objects appears in two groups.
 */
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
    internal static class LeagueStandingsFactory
    {
        internal static ConferenceStandings Create(League apiConference)
        {
            var divisions = apiConference.Divisions.Select(DivisionStandingsFactory.Create).ToList();
            divisions.Sort();

            //Conference Sorting
            var teams = divisions.SelectMany(x => x.Teams).ToList();
            // Sorting this flattened copy leaves the order of teams inside each division list
            // unchanged.
            teams.Sort(SportUtils.TeamStandingsConferenceCompare);

            var topTeam = teams.FirstOrDefault();

            foreach (var team in teams)
            {
                team.ConferenceGamesBehind = SportUtils.GetGamesBehind(topTeam, team);
            }

            // Where keeps the conference order from the sort, so ranks given in the loops below
            // follow that order.
            var winners = teams.Where(team => team.DivisionRank == 1).ToList();
            var wildcards = teams.Where(team => team.DivisionRank > 1).ToList();

            var rank = 1;
            // Wildcard games behind are measured against the third team in the wildcard list; with
            // fewer than three wildcard teams this reference is null.
            topTeam = wildcards.Skip(2).FirstOrDefault();
            foreach (var team in winners)
            {
                team.PostseasonRank = rank++;
            }

            rank = 1;
            foreach (var team in wildcards)
            {
                team.WildcardRank = rank++;
                // Wildcard postseason ranks continue after the winners; with 3 division winners,
                // wildcard rank 2 becomes postseason rank 5.
                team.PostseasonRank = team.WildcardRank + winners.Count;
                team.WildcardGamesBehind = SportUtils.GetGamesBehind(topTeam, team);
            }

            // The wildcard group is ordered one past the highest real division order, so it sorts
            // after them.
            var wildcardOrder =  divisions.Max(x => x.DivisionMetadata.Order) + 1;
            divisions.Add(new DivisionStandings
            {
                IsWildcard = true,
                DivisionMetadata = new DivisionMetadata
                {
                    Id = $"{apiConference.Id}-wildcard",
                    Name = $"{apiConference.Name} Wildcard",
                    Alias = $"{apiConference.Alias} Wildcard",
                    Order = wildcardOrder
                },
                Teams = wildcards
            });

            return new ConferenceStandings
            {
                ConferenceMetadata = new ConferenceMetadata
                {
                    Id = apiConference.Id,
                    Name = apiConference.Name,
                    Alias = apiConference.Alias,
                    Order = Helpers.GetConferenceOrder(apiConference),
                },
                Divisions = divisions
            };
        }
    }
}
