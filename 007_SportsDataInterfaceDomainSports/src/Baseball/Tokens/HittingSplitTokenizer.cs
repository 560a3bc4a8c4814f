/*
 * Turns one baseball player's hitting numbers into named token objects, one for each split. The
 * constructor looks up each split once from the player. Each token property then wraps its stored
 * performance in a new hitting performance tokenizer every time it is read. The game split uses a
 * game-specific tokenizer, and every other split uses the general one. A null player leaves every
 * performance null, and the token properties still build tokenizers around that null.
 */
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
	public class HittingSplitTokenizer : BaseTokenizer
	{
		public Player Player { get; }
		public Performance GamePerformance { get; }
		public Performance PreSeasonPerformance { get; }
		public Performance SeasonPerformance { get; }
		public Performance PostseasonPerformance { get; }
		public Performance LastSeasonPerformance { get; }
		public Performance SeriesPerformance { get; }
		public Performance VersusOpponentPerformance { get; }
		public Performance VersusLeftHandPitchersPerformance { get; }
		public Performance VersusRightHandPitchersPerformance { get; }
		public Performance WithRispPerformance { get; }
		public Performance WithRispTwoOutsPerformance { get; }

		public HittingSplitTokenizer(Player player)
		{
			Player = player;
			GamePerformance = player?.GamePerformance;
			// The preseason value comes from the player's SeasonPerformance, not from a split; the
			// season token instead reads the ThisSeason split below.
			PreSeasonPerformance = player?.SeasonPerformance;
			// Each split is the first entry of its type in SplitPerformances, so a duplicate type
			// is ignored and a missing type stays null. A non-null player needs a non-null
			// SplitPerformances, because FirstOrDefault throws on a null source.
			SeasonPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.ThisSeason);
			PostseasonPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.Postseason);
			LastSeasonPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.LastSeason);
			SeriesPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.Series);
			VersusOpponentPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.VersusOpponent);
			VersusLeftHandPitchersPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.VersusLeftHandPitchers);
			VersusRightHandPitchersPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.VersusRightHandPitchers);
			WithRispPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.WithRisp);
			WithRispTwoOutsPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.WithRispTwoOuts);
		}

		/// <summary>
		/// Only the game token uses GameHittingPerformanceTokenizer, but it is still exposed as the
		/// PerformanceTokenizer base type like the others.
		/// </summary>
		[TokenObject("game")]
		public PerformanceTokenizer GamePerformanceTokenizer => new GameHittingPerformanceTokenizer(GamePerformance);

		[TokenObject("preseason")]
		public PerformanceTokenizer PreSeasonPerformanceTokenizer => new HittingPerformanceTokenizer(PreSeasonPerformance);

		[TokenObject("season")]
		public PerformanceTokenizer SeasonPerformanceTokenizer => new HittingPerformanceTokenizer(SeasonPerformance);

		[TokenObject("postseason")]
		public PerformanceTokenizer PostseasonPerformanceTokenizer => new HittingPerformanceTokenizer(PostseasonPerformance);

		[TokenObject("lastseason")]
		public PerformanceTokenizer LastSeasonPerformanceTokenizer => new HittingPerformanceTokenizer(LastSeasonPerformance);

		[TokenObject("series")]
		public PerformanceTokenizer SeriesPerformanceTokenizer => new HittingPerformanceTokenizer(SeriesPerformance);

		[TokenObject("vsopp")]
		public PerformanceTokenizer VersusOpponentPerformanceTokenizer => new HittingPerformanceTokenizer(VersusOpponentPerformance);

		/// <summary>
		/// Token keys are short names that differ from the property names, such as vsleft here;
		/// renaming a key changes the name under which that split is found.
		/// </summary>
		[TokenObject("vsleft")]
		public PerformanceTokenizer VersusLeftHandPitchersPerformanceTokenizer => new HittingPerformanceTokenizer(VersusLeftHandPitchersPerformance);

		[TokenObject("vsright")]
		public PerformanceTokenizer VersusRightHandPitchersPerformanceTokenizer => new HittingPerformanceTokenizer(VersusRightHandPitchersPerformance);

		[TokenObject("risp")]
		public PerformanceTokenizer WithRispPerformanceTokenizer => new HittingPerformanceTokenizer(WithRispPerformance);

		[TokenObject("risp2")]
		public PerformanceTokenizer WithRispTwoOutsPerformanceTokenizer => new HittingPerformanceTokenizer(WithRispTwoOutsPerformance);
	}
}
