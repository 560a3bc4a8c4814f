/*
 * Counts balls and strikes in a set of recorded pitches and exposes them, with their sum, as
 * string tokens. A parameterless instance stands for no data and gives empty strings instead of
 * counts.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
	public class PitchesByInningTokenizer : BaseTokenizer
	{
		private bool _isEmpty;

		public PitchesByInningTokenizer()
		{
			_isEmpty = true;
		}

		public PitchesByInningTokenizer(IEnumerable<RecordedPitch> pitches)
		{
			_isEmpty = false;
			Balls = pitches.Count(x => x.IsBall);
			Strikes = pitches.Count(x => x.IsStrike);
		}

		public int Balls { get; }

		public int Strikes { get; }

		[TokenValue("balls")]
		public string BallsThrown => _isEmpty ? string.Empty : Balls.ToString();

		[TokenValue("strikes")]
		public string StrikesThrown => _isEmpty ? string.Empty : Strikes.ToString();

		/// <summary>
		/// Pitches flagged as neither ball nor strike are left out of the total; for example, 3
		/// balls and 5 strikes give "8".
		/// </summary>
		[TokenValue("total")]
		public string TotalThrown => _isEmpty ? string.Empty : (Balls + Strikes).ToString();
	}
}
