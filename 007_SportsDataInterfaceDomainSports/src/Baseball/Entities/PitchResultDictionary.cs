/*
 * Maps raw pitch-outcome codes from the source feed to PitchResult values in one static,
 * process-wide dictionary; PitchEvent.Outcome reads it. Lookups are exact and case-sensitive,
 * because the dictionary is built with the default string comparer. Several codes can share one
 * result. For example, "bB" and "bDB" both give Ball, and nine different codes give StrikeLooking.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class PitchResultDictionary
    {
        public PitchResultDictionary() { }
        /// <summary>
        /// The property is get-only, but the dictionary it returns is mutable and shared by all
        /// callers, so adding or changing an entry affects every PitchEvent lookup. Adding a key
        /// that already exists to this initializer would throw when the type is first used.
        /// </summary>
        public static Dictionary<string, PitchResult> PitchResults { get; } = new Dictionary<string, PitchResult>()
        {
            { "aBK", PitchResult.Balk },
            { "aIBB", PitchResult.IntentionalWalk },
            { "bIB", PitchResult.IntentionalBall },
            { "bPO", PitchResult.Pitchout },
            { "aCI", PitchResult.CatcherInterference },
            { "oBI", PitchResult.HitterInterference },
            { "aHBP", PitchResult.HitByPitch },
            { "bAB", PitchResult.EnforcedBall },
            { "bB", PitchResult.Ball },
            { "bDB", PitchResult.Ball },
            { "bABP", PitchResult.BallPitchTimerViolationPitcher },
            { "bABC", PitchResult.BallPitchTimerViolationCatcher },
            { "bABS", PitchResult.BallShiftViolation },
            { "kF", PitchResult.FoulBall },
            { "kFT", PitchResult.FoulTip },
            { "aKLAD1", PitchResult.StrikeLooking },
            { "aKLAD2", PitchResult.StrikeLooking },
            { "aKLAD3", PitchResult.StrikeLooking },
            { "aKLAD4", PitchResult.StrikeLooking },
            { "kKL", PitchResult.StrikeLooking },
            { "oKLT1", PitchResult.StrikeLooking },
            { "oKLT2", PitchResult.StrikeLooking },
            { "oKLT3", PitchResult.StrikeLooking },
            { "oKLT4", PitchResult.StrikeLooking },
            { "aKSAD1", PitchResult.StrikeSwinging },
            { "aKSAD2", PitchResult.StrikeSwinging },
            { "aKSAD3", PitchResult.StrikeSwinging },
            { "aKSAD4", PitchResult.StrikeSwinging },
            { "kKS", PitchResult.StrikeSwinging },
            { "oKST1", PitchResult.StrikeSwinging },
            { "oKST2", PitchResult.StrikeSwinging },
            { "oKST3", PitchResult.StrikeSwinging },
            { "oKST4", PitchResult.StrikeSwinging },
            { "kAK", PitchResult.EnforcedStrike },
            { "kAKP", PitchResult.StrikePitchTimerViolation },
            { "kAKB", PitchResult.StrikeBatterTimeoutViolation },

        };
    }
}
