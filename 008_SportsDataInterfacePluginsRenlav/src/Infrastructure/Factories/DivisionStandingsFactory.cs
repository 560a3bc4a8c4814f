/*
 * Builds a DivisionStandings result from one API division or conference. Each team is converted
 * with TeamStandingsFactory, the first team in the resulting list becomes the reference, and every
 * team's DivisionGamesBehind is measured against it, while the metadata is copied from the API
 * object.
 */
using System;
using System.Linq;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Utilities;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    internal static class DivisionStandingsFactory
    {
        internal static DivisionStandings Create(string rosterName, Division apiDivision)
        {
            var teamStandings = apiDivision.Teams.Select(team => TeamStandingsFactory.Create(rosterName, team)).ToList();

            // Sorting with the division comparer puts the leader at index 0, which the
            // games-behind loop below relies on; an empty division leaves the reference null.
            teamStandings.Sort(SportUtils.TeamStandingsDivisionCompare);

            // Find out how each team stands against the best division team
            var bestWonDivisionTeam = teamStandings.FirstOrDefault();

            foreach (var team in teamStandings)
            {
                team.DivisionGamesBehind = SportUtils.GetGamesBehind(bestWonDivisionTeam, team);
            }
            
            return new DivisionStandings()
            {
                DivisionMetadata = new DivisionMetadata()
                {
                    Id = apiDivision.Id,
                    Name = apiDivision.Name,
                    Alias = apiDivision.Alias,
                    Order = Helpers.GetDivisionOrder(apiDivision)
                },
                Teams = teamStandings
            };
        }

        internal static DivisionStandings Create(string rosterName, Conference apiConference)
        {
            // This list is not sorted, so the ranks and the games-behind reference follow the
            // order in which the API lists the teams.
            var teamStandings = apiConference.Teams.Select(team => TeamStandingsFactory.Create(rosterName, team)).ToList();

            // Find out how each team stands against the best conference team
            var teamIndex = 1;
            var bestWonTeam = teamStandings.FirstOrDefault();

            foreach (var team in teamStandings)
            {
                team.ConferenceRank = teamIndex;
                // Both ranks get the same 1-based position, e.g. the third listed team gets 3 for
                // each.
                team.DivisionRank = teamIndex++;

                team.DivisionGamesBehind = SportUtils.GetGamesBehind(bestWonTeam, team);
            }

            // The conference id, name and alias fill the division metadata, with Order fixed at 0.
            return new DivisionStandings()
            {
                DivisionMetadata = new DivisionMetadata()
                {
                    Id = apiConference.Id,
                    Name = apiConference.Name,
                    Alias = apiConference.Alias,
                    Order = 0
                },
                Teams = teamStandings
            };
        }
    }
}
