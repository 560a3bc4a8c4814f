/*
 * Exposes one conference of a season's basketball standings as tokens. The base class answers the
 * conference's alias and name, and the derived class adds indexed division and team arrays that
 * each build a child tokenizer. Each array pairs a resolver with an element lister: the resolver
 * turns a matched token such as division2 into a tokenizer, and the lister yields the token names
 * to offer. Every child receives the same season and conference objects, so it can reach back up
 * the hierarchy. Indexes are one-based, and an index outside the list yields null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    /// <summary>
    /// Carries only the identity tokens of a conference. It is the type returned for nested
    /// conference objects, so navigating through it gives no division or team arrays.
    /// </summary>
    public class ConferenceStandingsBaseTokenizer : Domain.Tokens.BaseTokenizer
    {
        #region Properties

        public Basketball.Entities.Standings.SeasonStandings SeasonStandings { get; }

        public Basketball.Entities.Standings.ConferenceStandings ConferenceStandings { get; }

        #endregion Properties

        #region Constructors

        public ConferenceStandingsBaseTokenizer(Basketball.Entities.Standings.SeasonStandings seasonStandings, Basketball.Entities.Standings.ConferenceStandings conferenceStandings)
        {
            SeasonStandings = seasonStandings;
            ConferenceStandings = conferenceStandings;
        }

        #endregion Constructors

        #region Tokens

        /// <summary>
        /// Returns null when the tokenizer was built without a conference.
        /// </summary>
        [TokenValue(token: "alias")]
        public string Alias => ConferenceStandings?.ConferenceMetadata.Alias;

        [TokenValue(token: "name")]
        public string Name => ConferenceStandings?.ConferenceMetadata.Name;

        #endregion Tokens
    }

    public class ConferenceStandingsTokenizer : ConferenceStandingsBaseTokenizer
    {
        #region Constructors

        public ConferenceStandingsTokenizer(Basketball.Entities.Standings.SeasonStandings seasonStandings, Basketball.Entities.Standings.ConferenceStandings conferenceStandings) : base(seasonStandings, conferenceStandings)
        {
        }

        #endregion Constructors

        #region Tokens

        #region Divisions

        /// <summary>
        /// The pattern has no anchors, unlike the season-level team pattern, so it can match inside
        /// a longer token name.
        /// </summary>
        [TokenArray(token: "division", regexPattern: "division(?'index'\\d{1,2})")]
        public DivisionStandingsTokenizer GetDivisionStandings(Match match)
        {
            // The named index group is the only capture, so it is group 1. Its one or two digits
            // keep the value between 0 and 99.
            var index = Convert.ToInt32(match.Groups[1].Value);

            // Divisions keep their collection order, so division1 is the first division listed,
            // not a ranked one.
            var divisionStandings = ConferenceStandings.Divisions.ToList();

            // Guards cases such as division0, or division5 when only three divisions exist.
            if (index < 1 || index > divisionStandings.Count)
            {
                return null;
            }

            // One-based index: division2 maps to divisionStandings[1].
            return new DivisionStandingsTokenizer(SeasonStandings, ConferenceStandings, divisionStandings[index - 1]);
        }

        [TokenArrayElements(token: "division")]
        public IEnumerable<string> GetDivisionStandingsElements()
        {
            // Names are produced in the same order the resolver indexes Divisions, so each listed
            // name resolves back to that division.
            var index = 1;

            foreach (var division in ConferenceStandings.Divisions)
            {
                yield return $"division{index++}";
            }
        }

        #endregion Divisions

        #region Teams

        [TokenArray(token: "team", regexPattern: "team(?'index'\\d{1,2})")]
        public TeamStandingsTokenizer GetTeamStandings(Match match)
        {
            var index = Convert.ToInt32(match.Groups[1].Value);

            // Teams from every division are flattened and sorted by ConferenceRank, so team1 is
            // the top-ranked team in the conference whatever its division. OrderBy is stable, so
            // tied ranks keep division order.
            var allTeams = ConferenceStandings.Divisions.SelectMany(x => x.Teams).OrderBy(x => x.ConferenceRank).ToList();

            if (index < 1 || index > allTeams.Count)
            {
                return null;
            }

            var teamStandings = allTeams[index - 1];

            // Finds the division that owns the chosen team so the child can expose its division
            // tokens. FirstOrDefault leaves this null if no division contains the team.
            var divisionStandings = ConferenceStandings.Divisions.Where(x => x.Teams.Contains(teamStandings)).FirstOrDefault();

            // Conference rank and conference games behind become the child's generic rank and gb
            // values.
            return new TeamStandingsTokenizer(SeasonStandings, ConferenceStandings, divisionStandings, teamStandings, teamStandings.ConferenceRank, teamStandings.ConferenceGamesBehind);
        }

        [TokenArrayElements(token: "team")]
        public IEnumerable<string> GetTeamStandingsElements()
        {
            var index = 1;

            // Iterates the same flattened team set the resolver sorts, so the last listed name is
            // the last valid index.
            foreach (var team in ConferenceStandings.Divisions.SelectMany(x => x.Teams))
            {
                yield return $"team{index++}";
            }
        }

        #endregion Teams

        #endregion Tokens
    }
}
