/*
 * Turns one player's pitching numbers into token objects for each split, and adds pitch counts per
 * inning from the game performance. GetPitchesByInningIndices lists inning keys from 1 up to at
 * least 9. GetPitchesByInning turns a key matched by its pattern into a count tokenizer for that
 * inning. When the game has no recorded pitches, both return empty results.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
	public class PitchingSplitTokenizer : BaseTokenizer
	{
		public Player Player { get; }
		public Performance GamePerformance { get; }
		public Performance PreSeasonPerformance { get; }
		public Performance SeasonPerformance { get; }
		public Performance PostseasonPerformance { get; }
		public Performance LastSeasonPerformance { get; }
		public Performance SeriesPerformance { get; }
		public Performance VersusOpponentPerformance { get; }

		public PitchingSplitTokenizer(Player player)
		{
			Player = player;
			GamePerformance = player?.GamePerformance;
			PreSeasonPerformance = player?.SeasonPerformance;
			SeasonPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.ThisSeason);
			PostseasonPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.Postseason);
			LastSeasonPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.LastSeason);
			SeriesPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.Series);
			VersusOpponentPerformance = player?.SplitPerformances.FirstOrDefault(s => s.SplitType == SplitType.VersusOpponent);
		}

		[TokenObject("game")]
		public PerformanceTokenizer GamePerformanceTokenizer => new PitchingPerformanceTokenizer(GamePerformance);

		[TokenObject("preseason")]
		public PerformanceTokenizer PreSeasonPerformanceTokenizer => new PitchingPerformanceTokenizer(PreSeasonPerformance);

		[TokenObject("season")]
		public PerformanceTokenizer SeasonPerformanceTokenizer => new PitchingPerformanceTokenizer(SeasonPerformance);

		[TokenObject("postseason")]
		public PerformanceTokenizer PostseasonPerformanceTokenizer => new PitchingPerformanceTokenizer(PostseasonPerformance);

		[TokenObject("lastseason")]
		public PerformanceTokenizer LastSeasonPerformanceTokenizer => new PitchingPerformanceTokenizer(LastSeasonPerformance);

		[TokenObject("series")]
		public PerformanceTokenizer SeriesPerformanceTokenizer => new PitchingPerformanceTokenizer(SeriesPerformance);

		[TokenObject("vsopp")]
		public PerformanceTokenizer VersusOpponentPerformanceTokenizer => new PitchingPerformanceTokenizer(VersusOpponentPerformance);

		[TokenArray("inning", @"^inning(?'inning'\d{1,2})$", TokenType.Indexed)]
		public PitchesByInningTokenizer GetPitchesByInning(Match match)
		{
			// Count is checked first because Min and Max below throw on an empty sequence.
			if (GamePerformance?.Pitching == null || GamePerformance.Pitching.RecordedPitches.Count == 0)
				return new PitchesByInningTokenizer();

			// The pattern captures one or two digits after "inning", so "inning7" gives 7 and a
			// three-digit key never reaches this line.
			var inning = System.Convert.ToInt32(match.Groups["inning"].Value);
			var minInning = GamePerformance.Pitching.RecordedPitches.Min(x => x.Inning);
			var maxInning = GamePerformance.Pitching.RecordedPitches.Max(x => x.Inning);

			// An inning outside the span of recorded pitches gives an empty tokenizer rather than
			// zero counts. With pitches in innings 3 to 6, inning2 is empty while inning4 gets
			// counts, and an inning inside the span with no pitches gives counts of 0.
			if (inning < minInning || inning > maxInning)
				return new PitchesByInningTokenizer();

			var pitches = GamePerformance.Pitching.RecordedPitches.Where(x => x.Inning == inning);

			return new PitchesByInningTokenizer(pitches);
		}

		[TokenArrayElements("inning")]
		public IEnumerable<string> GetPitchesByInningIndices()
		{
			if (GamePerformance?.Pitching == null || GamePerformance.Pitching.RecordedPitches.Count == 0)
				yield break;

			// At least nine keys are listed even when pitching ended earlier, and extra innings
			// extend the list. A last pitch in inning 11 gives inning1 to inning11. Pitches only
			// in innings 1 to 5 still give nine keys, and innings 6 to 9 then resolve to empty
			// tokenizers.
			var maxInning = System.Math.Max(9, GamePerformance.Pitching.RecordedPitches.Max(x => x.Inning));
			for (var i = 1; i <= maxInning; i++)
			{
				yield return $"inning{i}";
			}
		}
	}
}
