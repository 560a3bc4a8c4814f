/*
 * Outcomes a single pitch can have, from balls and strikes to timer and interference cases and
 * balls put in play.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities {
	public enum PitchResult {
		/// <summary>
		/// Unknown is value 0 and is the default for an unset result.
		/// </summary>
		Unknown,
		Balk,
		IntentionalWalk,
		IntentionalBall,
		Pitchout,
		CatcherInterference,
		HitterInterference,
		HitByPitch,
		Ball,
		BallPitchTimerViolationPitcher,
		BallPitchTimerViolationCatcher,
		BallShiftViolation,
		EnforcedBall,
		FoulBall,
		FoulTip,
		StrikeLooking,
		StrikeSwinging,
		StrikePitchTimerViolation,
		StrikeBatterTimeoutViolation,
		EnforcedStrike,
		InPlay,
	}
}
