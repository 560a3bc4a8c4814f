/*
 * Turns the provider's pitching statistics into the domain PitchingPerformance entity, one method
 * for single-game totals and one for season-to-date totals. Both methods copy the same pitch, out,
 * run and batter counts, replacing each missing number with 0. Only the game version also fills in
 * wins, losses, saves and save opportunities. PlayerFactory calls both methods while building a
 * player's game and season performance.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories
{
	/// <summary>
	/// Holds no state: both factory methods are static and build a new PitchingPerformance on each
	/// call.
	/// </summary>
	internal class PitchingPerformanceFactory
	{
		/// <summary>
		/// Builds a game PitchingPerformance; Onbase, Pitches, Outs, Runs and Games must be
		/// non-null, because they are dereferenced without checks.
		/// </summary>
		public static PitchingPerformance CreateGamePitchingPerformance(StatisticsOverall apiPitchingStats)
		{
			// The intentional count is added into BaseOnBalls as well as stored alone, so with Ibb
			// 1 and Bb 3 BaseOnBalls is 4 and IntentionalBaseOnBalls is 1.
			int intentional = apiPitchingStats.Onbase.Ibb ?? 0;
			int baseOnBalls = intentional + (apiPitchingStats.Onbase.Bb ?? 0);

			// FlyOuts adds Fo, Po and Lo, counting any missing one as 0: Fo 3, Po 1 and Lo null
			// give 4.
			return new PitchingPerformance()
			{
				TotalBallsThrown = apiPitchingStats.Pitches.Btotal ?? 0,
				TotalStrikesThrown = apiPitchingStats.Pitches.Ktotal ?? 0,
				PitchCount = apiPitchingStats.Pitches.Count ?? 0,
				BaseOnBalls = baseOnBalls,
				IntentionalBaseOnBalls = intentional,
				StrikeoutsPitched = apiPitchingStats.Outs.Ktotal ?? 0,
				EarnedRuns = apiPitchingStats.Runs.Earned ?? 0,
				Hits = apiPitchingStats.Onbase.H ?? 0,
				Runs = apiPitchingStats.Runs.Total ?? 0,
				OutsPitched = apiPitchingStats.Ip1 ?? 0,
				AtBatsAgainst = apiPitchingStats.Oab ?? 0,
				BattersFaced = apiPitchingStats.Bf ?? 0,
				GroundOuts = apiPitchingStats.Outs.Go ?? 0,
				FlyOuts = (apiPitchingStats.Outs.Fo ?? 0) + (apiPitchingStats.Outs.Po ?? 0) + (apiPitchingStats.Outs.Lo ?? 0),
				GamesPlayed = apiPitchingStats.Games.Play ?? 0,
				Wins = apiPitchingStats.Games.Win ?? 0,
				Losses = apiPitchingStats.Games.Loss ?? 0,
				Saves = apiPitchingStats.Games.Save ?? 0,
				SaveOpportunities = apiPitchingStats.Games.Svo ?? 0
			};
		}

		/// <summary>
		/// Same mapping as the game version, but Wins, Losses, Saves and SaveOpportunities are not
		/// set here.
		/// </summary>
		public static PitchingPerformance CreateSeasonPitchingPerformance(Seasontd apiPitchingStats)
		{
			// BaseOnBalls again includes the Ibb count, matching the game version.
			int intentional = apiPitchingStats.Onbase.Ibb ?? 0;
			int baseOnBalls = intentional + (apiPitchingStats.Onbase.Bb ?? 0);

			return new PitchingPerformance()
			{
				TotalBallsThrown = apiPitchingStats.Pitches.Btotal ?? 0,
				TotalStrikesThrown = apiPitchingStats.Pitches.Ktotal ?? 0,
				PitchCount = apiPitchingStats.Pitches.Count ?? 0,
				BaseOnBalls = baseOnBalls,
				IntentionalBaseOnBalls = intentional,
				StrikeoutsPitched = apiPitchingStats.Outs.Ktotal ?? 0,
				EarnedRuns = apiPitchingStats.Runs.Earned ?? 0,
				Hits = apiPitchingStats.Onbase.H ?? 0,
				Runs = apiPitchingStats.Runs.Total ?? 0,
				OutsPitched = apiPitchingStats.Ip1 ?? 0,
				AtBatsAgainst = apiPitchingStats.Oab ?? 0,
				BattersFaced = apiPitchingStats.Bf ?? 0,
				GroundOuts = apiPitchingStats.Outs.Go ?? 0,
				FlyOuts = (apiPitchingStats.Outs.Fo ?? 0) + (apiPitchingStats.Outs.Po ?? 0) + (apiPitchingStats.Outs.Lo ?? 0),
				GamesPlayed = apiPitchingStats.Games.Play ?? 0
			};
		}
	}
}
