/*
 * Exposes one division of the standings as tokens. The base class gives the division's alias and
 * name, plus a conference object that wraps the same season and conference so a template can step
 * up one level. The derived class adds a team array ordered by division rank. Each resolved team
 * becomes a TeamStandingsTokenizer carrying the whole season, conference and division chain, along
 * with the team's division rank and games behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class DivisionStandingsBaseTokenizer : Domain.Tokens.BaseTokenizer
    {
        #region Properties

        public Basketball.Entities.Standings.SeasonStandings SeasonStandings { get; }

        public Basketball.Entities.Standings.ConferenceStandings ConferenceStandings { get; }

        public Basketball.Entities.Standings.DivisionStandings DivisionStandings { get; }

        #endregion Properties

        #region Constructors

        public DivisionStandingsBaseTokenizer(Basketball.Entities.Standings.SeasonStandings seasonStandings, Basketball.Entities.Standings.ConferenceStandings conferenceStandings, Basketball.Entities.Standings.DivisionStandings divisionStandings)
        {
            SeasonStandings = seasonStandings;
            ConferenceStandings = conferenceStandings;
            DivisionStandings = divisionStandings;
        }

        #endregion Constructors

        #region Tokens

        /// <summary>
        /// A new ConferenceStandingsBaseTokenizer is built on each read. It has no arrays, so
        /// upward navigation reaches only the conference's alias and name.
        /// </summary>
        [TokenObject(token: "conference")]
        public ConferenceStandingsBaseTokenizer Conference => new ConferenceStandingsBaseTokenizer(SeasonStandings, ConferenceStandings);

        [TokenValue(token: "alias")]
        public string Alias => DivisionStandings?.DivisionMetadata.Alias;

        [TokenValue(token: "name")]
        public string Name => DivisionStandings?.DivisionMetadata.Name;

        #endregion Tokens
    }

    public class DivisionStandingsTokenizer : DivisionStandingsBaseTokenizer
    {
        #region Constructors

        public DivisionStandingsTokenizer(Basketball.Entities.Standings.SeasonStandings seasonStandings, Basketball.Entities.Standings.ConferenceStandings conferenceStandings, Basketball.Entities.Standings.DivisionStandings divisionStandings) : base(seasonStandings, conferenceStandings, divisionStandings)
        {
        }

        #endregion Constructors

        #region Tokens

        [TokenArray(token: "team", regexPattern: "team(?'index'\\d{1,2})")]
        public TeamStandingsTokenizer GetTeamStandings(Match match)
        {
            var index = Convert.ToInt32(match.Groups[1].Value);

            // Sorted by DivisionRank so team1 is the division leader, whereas the conference-level
            // list sorts by ConferenceRank.
            var teams = DivisionStandings.Teams.OrderBy(x => x.DivisionRank).ToList();

            // An out-of-range index, for example team9 in a five-team division, yields null.
            if (index < 1 || index > teams.Count)
            {
                return null;
            }

            var teamStandings = teams[index - 1];

            // Passes division rank and division games behind as the rank and gb values. The same
            // team's gb token therefore differs depending on whether it was reached through a
            // division or a conference.
            return new TeamStandingsTokenizer(SeasonStandings, ConferenceStandings, DivisionStandings, teamStandings, teamStandings.DivisionRank, teamStandings.DivisionGamesBehind);
        }

        [TokenArrayElements(token: "team")]
        public IEnumerable<string> GetTeamStandingsElements()
        {
            // Count() is re-evaluated on each loop test. For N teams, the loop yields team1
            // through teamN.
            for (var i = 1; i <= DivisionStandings.Teams.Count(); i++)
            {
                yield return $"team{i}";
            }
        }

        #endregion Tokens
    }
}
