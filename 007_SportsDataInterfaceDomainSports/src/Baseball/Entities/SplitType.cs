/*
 * Named statistical splits, from season ranges to opponent, pitcher hand and runners in scoring
 * position.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities {
	public enum SplitType {
		/// <summary>
		/// ThisSeason is value 0 and is the default.
		/// </summary>
		ThisSeason,
		LastSeason,
		Preseason,
		Postseason,
		Series,
		VersusOpponent,
		VersusLeftHandPitchers,
		VersusRightHandPitchers,
		WithRisp,
		WithRispTwoOuts
	}
}
