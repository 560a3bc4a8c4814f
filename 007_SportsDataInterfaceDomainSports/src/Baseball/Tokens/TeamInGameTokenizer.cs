/*
 * Extends the team tokenizer with in-game lookups: the opponent, players by jersey, lineup slot,
 * starting slot or position, per-inning linescore, pitchers by order, the next three batters due
 * up, and pitching and hitting sub-tokenizers. Each TokenArray method parses its regex capture and
 * hands it to team extension methods. When nothing matches, it returns either null or a tokenizer
 * wrapping a null value. Each TokenArrayElements method lists the names a consumer may request.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Extensions;
using SportsDataInterface.Domain.Sports.Common.Extensions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
	public class TeamInGameTokenizer : TeamTokenizer
	{
		public TeamInGameTokenizer(GameData gameData, Team team, bool includeOpponent)
			: base(gameData, team, includeOpponent)
		{ }

		public TeamInGameTokenizer(GameData gameData, Team team)
			: base(gameData, team)
		{ }

		[TokenObject("opp")]
		public override TeamTokenizer Opponent
		{
			get
			{
				// The opponent is built with includeOpponent false, so its own opp token is null
				// and the chain stops after one step.
				if (this.GameData != null && this.Team != null && this.IncludeOpponent)
				{
					// This is a reference comparison: any team that is not the away team object is
					// treated as home, so its opponent is the away team.
					if (this.Team == this.GameData.AwayTeam)
					{
						return new TeamInGameTokenizer(this.GameData, this.GameData.HomeTeam, false);
					}
					else
					{
						return new TeamInGameTokenizer(this.GameData, this.GameData.AwayTeam, false);
					}
				}

				return null;
			}
		}

		[TokenArray("player", "^player(?'jersey'\\d{1,2})$")]
		public PlayerTokenizer GetPlayer(Match match)
		{
			string jersey = match.Groups["jersey"].Value;

			// The raw captured text, leading zero included, is handed to IsJerseyAliasMatch.
			Player player = this.Team?.Players?.FirstOrDefault(p => p.IsJerseyAliasMatch(jersey));

			return (player != null) ? new PlayerTokenizer(this.GameData, player, this.Team) : null;
		}

		[TokenArrayElements("player")]
		public IEnumerable<string> GetPlayerIndices()
		{
			// Lists player00 through player99, each as two digits, whatever the roster holds.
			for (int i = 0; i < 100; i++)
			{
				yield return String.Format("player{0:00}", i);
			}
		}

		[TokenArray("lineup", "^lineup(?'index'\\d{1,2})$")]
		public PlayerTokenizer GetLineupPlayer(Match match)
		{
			string s = match.Groups["index"].Value;
			// A two-character capture such as "03" is flagged so GetPlayerByLineupSlot can tell it
			// from "3"; the third argument is false here, and true in the starting-lineup lookup.
			bool leadingZero = s.Length > 1;

			int index;
			if (!Int32.TryParse(s, out index))
				return null;

			Player player = this.Team.GetPlayerByLineupSlot(index, leadingZero, false);

			return (player != null) ? new PlayerTokenizer(this.GameData, player, this.Team) : null;
		}

		[TokenArrayElements("lineup")]
		public IEnumerable<string> GetLineupIndices()
		{
			// Names lineup1 to lineup9 unpadded, then lineup01 to lineup18 padded, covering both
			// forms the lookup accepts.
			for (int i = 1; i < 10; i++)
			{
				yield return String.Format("lineup{0:0}", i);
			}
			for (int i = 1; i < 19; i++)
			{
				yield return String.Format("lineup{0:00}", i);
			}
		}

		/// <summary>
		/// The pattern accepts a single digit only, so startinglineup10 never matches.
		/// </summary>
		[TokenArray("startinglineup", "^startinglineup(?'index'\\d{1})$")]
		public PlayerTokenizer GetStartingLineupPlayer(Match match)
		{
			string s = match.Groups["index"].Value;

			int index;
			if (!Int32.TryParse(s, out index))
				return null;

			// default passes false for the leading-zero flag, since a one-digit capture can never
			// have one.
			Player player = this.Team.GetPlayerByLineupSlot(index, default, true);

			return (player != null) ? new PlayerTokenizer(this.GameData, player, this.Team) : null;
		}

		[TokenArrayElements("startinglineup")]
		public IEnumerable<string> GetStartingLineupIndices()
		{
			for (int i = 1; i < 10; i++)
			{
				yield return String.Format("startinglineup{0:0}", i);
			}
		}

		[TokenArray("pos", "^pos(?'pos'1b|2b|3b|ss|lf|cf|rf|c|dh)$")]
		public PlayerTokenizer GetPosPlayer(Match match)
		{
			string pos = match.Groups["pos"].Value;

			Player player = this.Team.GetPlayerByPosition(pos);

			return (player != null) ? new PlayerTokenizer(this.GameData, player, this.Team) : null;
		}

		[TokenArrayElements("pos")]
		public IEnumerable<string> GetPosIndices()
		{
			string[] positions = new string[] { "1b", "2b", "3b", "ss", "lf", "cf", "rf", "c", "dh" };
			foreach (string position in positions)
			{
				yield return "pos" + position;
			}
		}

		[TokenArray("linescore", "^linescore(?'index'\\d{1,2})?$")]
		public LinescoreTokenizer GetLinescore(Match match)
		{
			string s = match.Groups["index"].Value;
			int index;

			// The index group is optional: for a bare "linescore" the capture is empty, TryParse
			// fails, and the team's total score is used.
			if (!Int32.TryParse(s, out index))
			{
				return new LinescoreTokenizer(this.GameData, this.Team, this.Team?.TotalScore);
			}
			else
			{
				// Tokens are 1-based: linescore3 reads ScoresByInning[2]. An inning not yet in the
				// list gives a tokenizer with a null score rather than null.
				index--;

				if ((index < 0) || (index >= (this.Team?.ScoresByInning.Count ?? 0)))
				{
					return new LinescoreTokenizer(this.GameData, this.Team, null);
				}

				return new LinescoreTokenizer(this.GameData, this.Team, this.Team.ScoresByInning[index]);
			}
		}

		[TokenArrayElements("linescore")]
		public IEnumerable<string> GetLinescoreIndices()
		{
			yield return "linescore";

			// At least nine innings are listed, and more in extra innings: with CurrentInning 11
			// this yields linescore1 to linescore11.
			int innings = Math.Max(9, this.GameData?.CurrentInning ?? 0);

			for (int i = 1; i <= innings; i++)
			{
				yield return String.Format("linescore{0}", i);
			}
		}

		[TokenArray("pitcher", "^pitcher(?'index'\\d{1,2})?$")]
		public PlayerTokenizer GetPitcher(Match match)
		{
			string s = match.Groups["index"].Value;
			int index;

			// A bare "pitcher" means the last pitcher in the team's list, while pitcherN is
			// resolved by GetPitcherByIndex.
			if (!Int32.TryParse(s, out index))
			{
				return new PlayerTokenizer(this.GameData, this.Team?.Pitchers?.LastOrDefault(), this.Team);
			}
			else
			{
				return new PlayerTokenizer(this.GameData, this.Team?.GetPitcherByIndex(index), this.Team);
			}
		}

		[TokenArrayElements("pitcher")]
		public IEnumerable<string> GetPitcherIndices()
		{
			yield return "pitcher";

			// After the bare name, yields pitcher1 up to the number of pitchers on the team.
			int pitchingStaffCount = this.Team?.Pitchers?.Count() ?? 0;

			for (int i = 1; i <= pitchingStaffCount; i++)
			{
				yield return String.Format("pitcher{0}", i);
			}
		}

		[TokenObject("startingpitcher")]
		public PlayerTokenizer GetStartingPitcher()
		{
			// Index 1 here is the same lookup that pitcher1 performs.
			return new PlayerTokenizer(this.GameData, this.Team?.GetPitcherByIndex(1), this.Team);
		}

		[TokenObject("pitching")]
		public TeamPitchingTokenizer GetTeamPitchingTokenizer() => new TeamPitchingTokenizer(this.GameData, this.Team);

		[TokenObject("hitting")]
		public TeamHittingTokenizer GetTeamHittingTokenizer() => new TeamHittingTokenizer(this.GameData, this.Team);

		[TokenObject("dueup1")]
		public PlayerTokenizer GetDueup1() => new PlayerTokenizer(this.GameData, this.Team.GetPlayerByDueupSlot(0), this.Team);

		[TokenObject("dueup2")]
		public PlayerTokenizer GetDueup2() => new PlayerTokenizer(this.GameData, this.Team.GetPlayerByDueupSlot(1), this.Team);

		[TokenObject("dueup3")]
		public PlayerTokenizer GetDueup3() => new PlayerTokenizer(this.GameData, this.Team.GetPlayerByDueupSlot(2), this.Team);
	}
}
