/*
 * Offers a team's hitting figures as token objects. Three of them cover the current game and are
 * read straight from the team. The other three are season splits (ThisSeason, WithRisp and
 * WithRispTwoOuts), picked once in the constructor from the team's split performances. Every token
 * builds a fresh HittingPerformanceTokenizer on each access, even when the underlying performance
 * is null.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using System.Linq;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
	public class TeamHittingTokenizer : BaseTokenizer
	{
		public GameData GameData { get; }

		public Team Team { get; }

		public Performance SeasonPerformance { get; }

		public Performance WithRispPerformance { get; }

		public Performance WithRispTwoOutsPerformance { get; }

		public TeamHittingTokenizer(GameData gameData, Team team)
		{
			this.GameData = gameData;
			this.Team = team;

			// With a null team all three splits stay null; otherwise each holds the first split of
			// its type, or null when none exists.
			this.SeasonPerformance = team?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.ThisSeason);
			this.WithRispPerformance = team?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.WithRisp);
			this.WithRispTwoOutsPerformance = team?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.WithRispTwoOuts);
		}

		[TokenObject("game")]
		public HittingPerformanceTokenizer GameHittingPerformance => new HittingPerformanceTokenizer(this.Team?.GamePerformance);

		[TokenObject("game-risp")]
		public HittingPerformanceTokenizer GameHittingRispPerformance => new HittingPerformanceTokenizer(this.Team?.GameRispPerformance);

		[TokenObject("game-risp2")]
		public HittingPerformanceTokenizer GameHittingRispTwoOutsPerformance => new HittingPerformanceTokenizer(this.Team?.GameRispTwoOutsPerformance);

		[TokenObject("season")]
		public PerformanceTokenizer SeasonPerformanceTokenizer => new HittingPerformanceTokenizer(this.SeasonPerformance);

		[TokenObject("risp")]
		public PerformanceTokenizer SeasonWithRispPerformanceTokenizer => new HittingPerformanceTokenizer(this.WithRispPerformance);

		[TokenObject("risp2")]
		public PerformanceTokenizer SeasonWithRispTwoOutsPerformanceTokenizer => new HittingPerformanceTokenizer(this.WithRispTwoOutsPerformance);
	}
}
