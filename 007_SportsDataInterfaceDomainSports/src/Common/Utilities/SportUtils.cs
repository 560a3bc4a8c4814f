/*
 * Static helpers for sport data. They provide comparers that can be passed to List.Sort for
 * players and for team standings, win-ratio and games-behind math, and a routine that points teams
 * and their players back at their game data. The player comparers fall back to Id when names or
 * numbers match, so two different players never compare as equal.
 */
using System;
using System.Runtime.InteropServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;

namespace SportsDataInterface.Domain.Sports.Common.Utilities
{
	public static class SportUtils
	{
		/// <summary>
		/// StrCmpLogicalW is the Windows shell's natural string comparison, which compares runs of
		/// digits by numeric value, so jersey "2" sorts before "10".
		/// </summary>
		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		private static extern int StrCmpLogicalW(string strA, string strB);

		public static int PlayerFullNameCompare(IPlayer x, IPlayer y)
		{
			string xFullName = x.Metadata.FullName.ToUpper();
			string yFullName = y.Metadata.FullName.ToUpper();

			if (xFullName == yFullName)
			{
				return x.Id.CompareTo(y.Id);
			}

			return xFullName.CompareTo(yFullName);
		}

		public static int PlayerLastNameCompare(IPlayer x, IPlayer y)
		{
			string xLastName = x.Metadata.LastName.ToUpper();
			string yLastName = y.Metadata.LastName.ToUpper();

			if (xLastName == yLastName)
			{
				return x.Id.CompareTo(y.Id);
			}

			return xLastName.CompareTo(yLastName);
		}

		public static int PlayerJerseyNumberCompare(IPlayer x, IPlayer y)
		{
			string xNum = x.Metadata.JerseyNumber;
			string yNum = y.Metadata.JerseyNumber;

			if (xNum == yNum)
			{
				return x.Id.CompareTo(y.Id);
			}

			return StrCmpLogicalW(xNum, yNum);
		}

		public static bool IsPreferredTeam(ITeam team)
		{
			return RosterManager.Instance.GetTeam<IRosterTeam>(team?.RosterName, team?.RosterId)?.IsPreferredTeam == true;
		}

		/// <summary>
		/// Example: 3 wins and 1 loss gives 3 / 4 = 0.75. A missing count, or zero games in total,
		/// gives 0.
		/// </summary>
		public static double GetWinRatio(int? wins, int? losses)
		{
			if (wins != null && losses != null && (wins.Value + losses.Value) > 0)
			{
				return (double) wins.Value / ((double) wins.Value + (double) losses.Value);
			}

			return 0;
		}

		/// <summary>
		/// Missing wins or losses count as 0. Example: leader 10-4 and team 8-6 gives ((10 - 4) -
		/// (8 - 6)) / 2 = 2.0.
		/// </summary>
		public static double GetGamesBehind(ITeam leader, ITeam team)
		{
			int leaderWins = leader.Wins ?? 0;
			int leaderLosses = leader.Losses ?? 0;
			int teamWins = team.Wins ?? 0;
			int teamLosses = team.Losses ?? 0;

			return ((leaderWins - leaderLosses) - (teamWins - teamLosses)) / 2.0;
		}

		/// <summary>
		/// A lower rank comes first. On equal ranks, the method compares market and name joined
		/// together, ignoring case.
		/// </summary>
		public static int TeamStandingsDivisionCompare(ITeamStandings x, ITeamStandings y)
		{
			if (x.DivisionRank != y.DivisionRank)
			{
				return x.DivisionRank.CompareTo(y.DivisionRank);
			}

			return String.Compare($"{x.Metadata.Market}{x.Metadata.Name}", $"{y.Metadata.Market}{y.Metadata.Name}", true);
		}

		public static int TeamStandingsConferenceCompare(ITeamStandings x, ITeamStandings y)
		{
			if (x.ConferenceRank != y.ConferenceRank)
			{
				return x.ConferenceRank.CompareTo(y.ConferenceRank);
			}

			return String.Compare($"{x.Metadata.Market}{x.Metadata.Name}", $"{y.Metadata.Market}{y.Metadata.Name}", true);
		}

		/// <summary>
		/// Sets the GameData back-reference on both teams and on every player of each team, and
		/// skips any team that is missing.
		/// </summary>
		public static void AssignGameDataReferences(IGameData gameData)
		{
			if (gameData == null)
			{
				return;
			}

			foreach (ITeam team in new ITeam[] { gameData.AwayTeam, gameData.HomeTeam })
			{
				if (team == null)
				{
					continue;
				}

				team.GameData = gameData;

				foreach (IPlayer player in team.Players)
				{
					player.GameData = gameData;
				}
			}
		}
	}
}
