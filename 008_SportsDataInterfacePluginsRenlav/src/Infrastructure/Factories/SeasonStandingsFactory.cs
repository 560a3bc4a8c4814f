using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using System.Collections.Generic;
using System.Linq;
using SrStandings = ApiWrapper.Entities.RenlavanApi.Nba.Responses.Standings;
using NgssStandings = ApiWrapper.Entities.NgssApi.Nba.ApiEntities.Standings;
using SourcedConferenceStandings = SportsDataInterface.Domain.Sports.Basketball.Entities.Standings.ConferenceStandings;
using SourcedDivisionStandings = SportsDataInterface.Domain.Sports.Basketball.Entities.Standings.DivisionStandings;
using SourcedTeamStandings = SportsDataInterface.Domain.Sports.Basketball.Entities.Standings.TeamStandings;
using SourcedConferenceMetadata = SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata.ConferenceMetadata;
using SourcedDivisionMetadata = SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata.DivisionMetadata;
using SourcedSeasonMetadata = SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata.SeasonMetadata;
using SourceLeagueMetadata = SportsDataInterface.Domain.Sports.Basketball.Entities.Metadata.LeagueMetadata;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    /// <summary>
    /// Factory for creating SeasonStandings entities from various input sources
    /// </summary>
    public static class SeasonStandingsFactory
    {
        /// <summary>
        /// Creates SeasonStandings from Renlavan API response
        /// </summary>
        /// <param name="apiStandings">Renlavan API standings response</param>
        /// <param name="useIstRules">Whether to use IST ranking rules</param>
        /// <returns>Constructed SeasonStandings entity</returns>
        public static SeasonStandings Create(string rosterName, SrStandings apiStandings, bool useIstRules = false)
        {
            // Each conference is built with the same roster and IST flag; the sort that follows
            // relies on the conference type's own ordering.
            var conferences = apiStandings.Conferences
                .Select(conference => ConferenceStandingsFactory.Create(rosterName, conference, useIstRules))
                .ToList();

            conferences.Sort();
            // League ranks and games behind are worked out across all conferences after sorting,
            // so they cover the whole league and not one conference.
            ProcessLeagueStandings(conferences);

            return new SeasonStandings
            {
                League = new SourceLeagueMetadata
                {
                    Id = apiStandings.League.Id,
                    Name = apiStandings.League.Name,
                    Alias = apiStandings.League.Alias
                },
                SeasonMetadata = new SourcedSeasonMetadata
                {
                    Id = apiStandings.Season.Id,
                    SeasonType = apiStandings.Season.SeasonType.Code,
                    Year = apiStandings.Season.Year.Value
                },
                Conferences = conferences
            };
        }

        /// <summary>
        /// Creates SeasonStandings from NGSS API flat list structure
        /// Builds hierarchy: Conference -> Division -> Teams
        /// </summary>
        /// <param name="apiStandings">List of NGSS API standings (flat team list)</param>
        /// <param name="leagueName">League name</param>
        /// <param name="leagueAlias">League alias</param>
        /// <param name="seasonYear">Season year</param>
        /// <param name="seasonTypeCode">Season type code</param>
        /// <returns>Constructed SeasonStandings entity</returns>
        public static SeasonStandings Create(string rosterName, List<NgssStandings> apiStandings,
            string leagueName, string leagueAlias, int seasonYear, string seasonTypeCode)
        {
            // Group flat team standings by conference, then by division
            // Sort conferences and divisions alphabetically for predictable ordering
            var conferences = apiStandings
                .GroupBy(s => s.Conference)
                .Select(group => new SourcedConferenceStandings
                {
                    ConferenceMetadata = new SourcedConferenceMetadata
                    {
                        Name = group.Key
                    },
                    Divisions = group
                        .GroupBy(g => g.Division)
                        .Select(divGroup => new SourcedDivisionStandings
                        {
                            DivisionMetadata = new SourcedDivisionMetadata
                            {
                                Name = divGroup.Key
                            },
                            Teams = divGroup.Select(team => TeamStandingsFactory.Create(rosterName, team)).ToList()
                        })
                        .OrderBy(x => x.DivisionMetadata.Name.ToLower())
                        .ToList()
                })
                .OrderBy(x => x.ConferenceMetadata.Name.ToLower())
                .ToList();

            // Runs on the grouped structure; teams are shared objects, so ranks set on the flat
            // list show up inside each division.
            ProcessLeagueStandings(conferences);

            return new SeasonStandings
            {
                League = new SourceLeagueMetadata
                {
                    Name = leagueName,
                    Alias = leagueAlias
                },
                SeasonMetadata = new SourcedSeasonMetadata
                {
                    Year = seasonYear,
                    SeasonType = seasonTypeCode
                },
                Conferences = conferences
            };
        }

        /// <summary>
        /// Processes league-wide standings calculations including rankings and games behind
        /// </summary>
        /// <param name="conferences">Collection of conference standings to process</param>
        private static void ProcessLeagueStandings(IEnumerable<SourcedConferenceStandings> conferences)
        {
            // Lists are flattened copies of references, so sorting them leaves division order
            // untouched while rank updates reach the same team objects.
            var divisions = conferences.SelectMany(x => x.Divisions).ToList();
            var teams = divisions.SelectMany(x => x.Teams).ToList();

            // Determine ranking approach based on data availability
            if (teams.Any(x => x.LeagueRank == 0))
            {
                // No provided ranks - sort by winning percentage and assign ranks
                teams.Sort(SortByWinningPercentage);
                // A single missing rank (0) discards every supplied rank and re-ranks the whole
                // league, so partial ranks are never mixed with computed ones.
                for (int i = 0; i < teams.Count; i++)
                {
                    // Ranks start at 1: with three teams sorted by win ratio they become 1, 2 and
                    // 3 with no ties.
                    teams[i].LeagueRank = i + 1;
                }
            }
            else
            {
                // Provided ranks exist - sort by rank
                teams.Sort(SortByLeagueRank);
            }

            // Calculate league games behind relative to the top team
            var firstPlace = teams.FirstOrDefault();
            // Games behind is measured against the first team after sorting; on an empty list
            // firstPlace is null and the loop does not run.
            foreach (var team in teams)
            {
                team.LeagueGamesBehind = SportUtils.GetGamesBehind(firstPlace, team);
            }
        }

        /// <summary>
        /// Sorts teams by league rank
        /// </summary>
        private static int SortByLeagueRank(SourcedTeamStandings x, SourcedTeamStandings y) =>
            x.LeagueRank.CompareTo(y.LeagueRank);

        /// <summary>
        /// Sorts teams by winning percentage with tiebreakers
        /// </summary>
        private static int SortByWinningPercentage(SourcedTeamStandings x, SourcedTeamStandings y)
        {
            // Higher win ratio sorts first, then more wins, so 10-5 ranks ahead of 2-1 at the same
            // ratio.
            var sortByWinningPercentage = y.WinRatio.CompareTo(x.WinRatio);
            if (sortByWinningPercentage == 0)
            {
                sortByWinningPercentage = (y.Wins ?? 0).CompareTo(x.Wins ?? 0);
            }

            if (sortByWinningPercentage == 0)
            {
                // Id is the last tiebreaker, which keeps the order stable between runs when ratio
                // and wins are equal.
                sortByWinningPercentage = x.Id.CompareTo(y.Id);
            }

            return sortByWinningPercentage;
        }
    }
}
