/*
 * Serves as the root token source for a whole season of basketball standings. It offers an indexed
 * conference array that hands off to ConferenceStandingsTokenizer, and a league-wide team array
 * ranked by league rank. A null season is tolerated here: resolvers return null and element
 * listers yield nothing. For a team, the owning conference and division are searched out
 * afterwards, so the resulting TeamStandingsTokenizer can still answer its nested conference and
 * division tokens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class StandingsTokenizer : Domain.Tokens.BaseTokenizer
    {
        #region Properties

        public Basketball.Entities.Standings.SeasonStandings SeasonStandings { get; }

        #endregion Properties

        #region Constructors

        public StandingsTokenizer(Basketball.Entities.Standings.SeasonStandings seasonStandings)
        {
            SeasonStandings = seasonStandings;
        }

        #endregion Constructors

        #region Tokens

        #region Conferences

        [TokenArray(token: "conference", regexPattern: "conference(?'index'\\d{1,2})")]
        public ConferenceStandingsTokenizer GetConferenceStandings(Match match)
        {
            // The root may hold no season. Returning here avoids dereferencing Conferences.
            if (SeasonStandings == null)
            {
                return null;
            }

            var index = Convert.ToInt32(match.Groups[1].Value);

            // Conferences are indexed in collection order, so conference1 is the first one listed.
            var conferenceStandings = SeasonStandings.Conferences.ToList();

            if (index < 1 || index > conferenceStandings.Count)
            {
                return null;
            }

            // Maps the one-based index to its zero-based list position.
            return new ConferenceStandingsTokenizer(SeasonStandings, conferenceStandings[index - 1]);
        }

        [TokenArrayElements(token: "conference")]
        public IEnumerable<string> GetConferenceStandingsElements()
        {
            if (SeasonStandings != null)
            {
                var index = 1;

                foreach (var conference in SeasonStandings.Conferences)
                {
                    yield return $"conference{index++}";
                }
            }
        }

        #endregion Conferences

        #region Teams

        /// <summary>
        /// Unlike the nested team arrays, this pattern is anchored with ^ and $. Only a name that
        /// is exactly team followed by one or two digits matches.
        /// </summary>
        [TokenArray(token: "team", regexPattern: "^team(?'index'\\d{1,2})$")]
        public TeamStandingsTokenizer GetTeamStandings(Match match)
        {
            if (SeasonStandings == null)
            {
                return null;
            }

            var index = Convert.ToInt32(match.Groups[1].Value);

            // Divisions of all conferences are flattened first, then their teams are flattened and
            // sorted by LeagueRank, so team1 is the top team league-wide.
            var allDivisions = SeasonStandings.Conferences.SelectMany(x => x.Divisions).ToList();

            var allTeams = allDivisions.SelectMany(x => x.Teams).OrderBy(x => x.LeagueRank).ToList();

            if (index < 1 || index > allTeams.Count)
            {
                return null;
            }

            var teamStandings = allTeams[index - 1];

            // Both stay null if no division contains the team, and they are passed on to the child
            // unchanged.
            Basketball.Entities.Standings.ConferenceStandings conferenceStandings = null;
            Basketball.Entities.Standings.DivisionStandings divisionStandings = null;

            // A break only leaves the inner loop, so this flag lets the outer loop stop as well.
            // The first matching division wins.
            var found = false;

            foreach (var conference in SeasonStandings.Conferences)
            {
                foreach (var division in conference.Divisions)
                {
                    if (division.Teams.Contains(teamStandings))
                    {
                        conferenceStandings = conference;
                        divisionStandings = division;

                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    break;
                }
            }

            // League rank and league games behind become the child's rank and gb values.
            return new TeamStandingsTokenizer(SeasonStandings, conferenceStandings, divisionStandings, teamStandings, teamStandings.LeagueRank, teamStandings.LeagueGamesBehind);
        }

        [TokenArrayElements(token: "team")]
        public IEnumerable<string> GetTeamStandingsElements()
        {
            // A missing season ends the enumeration with no names.
            if (SeasonStandings == null)
            {
                yield break;
            }

            // Counts every team across all conferences and divisions, the same set the resolver
            // sorts. For example, 30 teams yield team1 through team30.
            var total = SeasonStandings.Conferences.SelectMany(x => x.Divisions).SelectMany(x => x.Teams).Count();

            for (var i = 1; i <= total; i++)
            {
                yield return $"team{i}";
            }
        }

        #endregion Teams

        #endregion Tokens
    }
}
