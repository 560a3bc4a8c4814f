/*
 * Exposes a conference's standings to the token system as indexed arrays. divisionN selects a
 * division by its position, while teamN and psteamN select a team from the conference's
 * non-wildcard divisions, ranked by conference or postseason rank. Each lookup parses the one- or
 * two-digit number from the regex match and treats it as 1-based. It returns null when the number
 * is out of range, and otherwise wraps the result in a child tokenizer that carries the season and
 * conference standings down. The matching element methods list the token names that may be
 * requested.
 */
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using System.Text.RegularExpressions;
using System;
using System.Linq;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
	public class ConferenceStandingsTokenizer : ConferenceStandingsBaseTokenizer
	{
		public ConferenceStandingsTokenizer(SeasonStandings seasonStandings, ConferenceStandings conferenceStandings)
			: base(seasonStandings, conferenceStandings)
		{
		}

		[TokenArray("division", "division(?'index'\\d{1,2})")]
		public DivisionStandingsTokenizer GetDivisionStandings(Match match)
		{
			// Group 0 is the whole match, so the single named index group is number 1.
			int index = Convert.ToInt32(match.Groups[1].Value);

			List<DivisionStandings> divisions = ConferenceStandings.Divisions.ToList();

			// Indexes are 1-based: division1 maps to divisions[0], while division0 or a number
			// past the count yields null.
			if (index < 1 || index > divisions.Count)
			{
				return null;
			}

			return new DivisionStandingsTokenizer(this.SeasonStandings, this.ConferenceStandings, divisions[index - 1]);
		}

		[TokenArrayElements("division")]
		public IEnumerable<string> GetDivisionStandingsElements()
		{
			int i = 1;

			foreach (DivisionStandings division in ConferenceStandings.Divisions)
			{
				yield return String.Format("division{0}", i++);
			}
		}

		[TokenArray("team", "^team(?'index'\\d{1,2})$")]
		public TeamStandingsTokenizer GetTeamStandings(Match match)
		{
			int index = Convert.ToInt32(match.Groups[1].Value);

			// Teams are pooled from non-wildcard divisions only and sorted ascending by
			// ConferenceRank, so team1 is the team with the lowest rank value.
			List<TeamStandings> teams = ConferenceStandings.Divisions.Where(x => x.IsWildcard == false)
															  .SelectMany(x => x.Teams)
															  .OrderBy(x => x.ConferenceRank)
															  .ToList();

			if (index < 1 || index > teams.Count)
			{
				return null;
			}

			TeamStandings team = teams[index - 1];
			// The owning division is searched among all divisions, wildcard ones included, and the
			// first one containing the team is used.
			DivisionStandings division = ConferenceStandings.Divisions.FirstOrDefault(x => x.Teams.Contains(team));

			// ConferenceRank is passed as the rank here, whereas the psteam lookup passes
			// PostseasonRank; both pass ConferenceGamesBehind.
			return new TeamStandingsTokenizer(this.SeasonStandings, this.ConferenceStandings, division, team, team.ConferenceRank, team.ConferenceGamesBehind);
		}

		[TokenArray("psteam", "^psteam(?'index'\\d{1,2})$")]
		public TeamStandingsTokenizer GetPostseasonTeamStandings(Match match)
		{
			int index = Convert.ToInt32(match.Groups[1].Value);

			List<TeamStandings> teams = ConferenceStandings.Divisions.Where(x => x.IsWildcard == false)
															  .SelectMany(x => x.Teams)
															  .OrderBy(x => x.PostseasonRank)
															  .ToList();

			if (index < 1 || index > teams.Count)
			{
				return null;
			}

			TeamStandings team = teams[index - 1];
			DivisionStandings division = ConferenceStandings.Divisions.FirstOrDefault(x => x.Teams.Contains(team));

			return new TeamStandingsTokenizer(this.SeasonStandings, this.ConferenceStandings, division, team, team.PostseasonRank, team.ConferenceGamesBehind);
		}

		[TokenArrayElements("team")]
		public IEnumerable<string> GetTeamStandingsElements()
		{
			int i = 1;

			// Yields one name per team across every division, wildcard ones included, numbered
			// from 1.
			foreach (TeamStandings team in this.ConferenceStandings.Divisions.SelectMany(x => x.Teams))
			{
				yield return String.Format("team{0}", i++);
			}
		}

		[TokenArrayElements("psteam")]
		public IEnumerable<string> GetPostseasonTeamStandingsElements()
		{
			int i = 1;

			foreach (TeamStandings team in this.ConferenceStandings.Divisions.SelectMany(x => x.Teams))
			{
				yield return String.Format("psteam{0}", i++);
			}
		}
	}
}
