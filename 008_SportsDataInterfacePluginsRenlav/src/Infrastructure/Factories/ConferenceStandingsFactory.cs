/*
 * Turns one API conference into domain standings. Its divisions are converted and sorted; a
 * conference with no divisions has its team list wrapped as a single division. Every team across
 * those divisions is then ranked conference-wide and given games behind a leader. Under IST rules
 * the leader is the fourth-ranked team and no team is shown ahead of it.
 */
using System.Collections.Generic;
using System.Linq;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    static class ConferenceStandingsFactory
    {
        internal static ConferenceStandings Create(string rosterName, Conference apiConference, bool useIstRules = false)
        {
            List<DivisionStandings> apiDivisions = new List<DivisionStandings>();
            // Divisions win over Teams when both are present. With neither, the list stays empty,
            // no games behind are computed and the result has no divisions.
            if (apiConference.Divisions != null && apiConference.Divisions.Count > 0)
            {
                apiDivisions = apiConference.Divisions.Select(division => DivisionStandingsFactory.Create(rosterName, division)).ToList();
            }
            else if (apiConference.Teams != null && apiConference.Teams.Count > 0)
            {
                // This conference does not have divisions. Pack Teams into a vanilla division.
                apiDivisions = new List<DivisionStandings>() { DivisionStandingsFactory.Create(rosterName, apiConference) };
            }
            apiDivisions.Sort();

            // The flattened list holds the same TeamStandings objects as the divisions, so games
            // behind set below also shows in the returned Divisions.
            List<TeamStandings> apiTeams = apiDivisions.SelectMany(x => x.Teams).ToList();
            apiTeams.Sort(SportUtils.TeamStandingsConferenceCompare);

            TeamStandings leader = apiTeams.FirstOrDefault();
            if (useIstRules && apiTeams.Count > 3)
            {
                // Example: with 6 ranked teams the leader becomes the team at index 3, the fourth.
                // With 3 or fewer teams the first-ranked team stays leader even under IST rules.
                leader = apiTeams.Skip(3).FirstOrDefault();
            }
            foreach (TeamStandings teamStandings in apiTeams)
            {
                teamStandings.ConferenceGamesBehind = SportUtils.GetGamesBehind(leader, teamStandings);
                // Any negative value, such as for a team ranked ahead of the fourth-place leader,
                // is clamped to 0 so no team shows as ahead.
                if (useIstRules && teamStandings.ConferenceGamesBehind < 0d)
                {
                    teamStandings.ConferenceGamesBehind = 0d;
                }
            }

            return new ConferenceStandings
            {
                ConferenceMetadata = new ConferenceMetadata
                {
                    Id = apiConference.Id,
                    Name = apiConference.Name,
                    Alias = apiConference.Alias,
                    Order = Helpers.GetConferenceOrder(apiConference)
                },
                Divisions = apiDivisions
            };
        }
    }
}
