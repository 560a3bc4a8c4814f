/*
 * Measures how long a team has gone without scoring and how many field goals it attempted in that
 * time. The constructor walks the play-by-play from newest to oldest, counting the team's
 * field-goal attempts until it reaches the team's latest scoring event, optionally skipping
 * one-point scores. It then converts that event's period and clock, and the game's current period
 * and clock, into offsets with PbpEventSpan.GetClockOffset, and subtracts the first from the
 * second. If the team has not scored, the drought is measured from period 1 with a full regulation
 * clock.
 */
using SportsDataInterface.Domain.Sports.Basketball.Extensions;
using SportsDataInterface.Domain.Sports.Basketball.Utilities;
using System;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class ScoringDrought
    {
        public TimeSpan Duration { get; private set; } = TimeSpan.Zero;

        public int FieldGoalsAttempted { get; private set; } = 0;

        public ScoringDrought(GameData gameData, Team team, bool excludeFreeThrows)
        {
            Calculate(gameData, team, excludeFreeThrows);
        }

        void Calculate(GameData gameData, Team team, bool excludeFreeThrows)
        {
            // With either input null, Duration and FieldGoalsAttempted keep their zero defaults.
            if (gameData == null || team == null)
            { return; }
            // These defaults apply when no qualifying scoring event is found, so the drought then
            // spans the whole game so far.
            int periodNumberToConsider = 1;
            TimeSpan periodClockToConsider = gameData.PeriodRules.RegulationPeriodLength;

            // Iterate through in reverse order, so we're looking at the latest event first.
            if (gameData?.PlayByPlayEvents != null)
            {
                var pbpEvents = gameData.PlayByPlayEvents.ToList();
                for (int i = pbpEvents.Count - 1; i >= 0; i--)
                {
                    var pbpEvent = pbpEvents[i];

                    // Looking at the most recent shot value.
                    if (pbpEvent.ShotInformation != null && pbpEvent.AttributionTeam == team)
                    {
                        // The scoring check runs before the attempt count, so the shot that ended
                        // the previous drought is not counted as an attempt.
                        if (pbpEvent.IsScoringEvent)
                        {
                            // Ignore free throws if we should
                            if (excludeFreeThrows && pbpEvent.PointsScored() == 1)
                            { continue; }
                            // This is where the drought began, and the loop stops here.
                            periodNumberToConsider = pbpEvent.ActualPeriodNumber();
                            periodClockToConsider = BasketballUtils.ParseGameClock(pbpEvent.Clock);
                            break;
                        }
                        // Non-scoring field goals, such as misses, after the last score add to the
                        // attempt count.
                        if (pbpEvent.IsFieldGoal())
                        { FieldGoalsAttempted++; }
                    }
                }
            }

            var periodOffset = PbpEventSpan.GetClockOffset(gameData.PeriodRules, periodNumberToConsider, periodClockToConsider);
            var gameClockOffset = PbpEventSpan.GetClockOffset(gameData.PeriodRules, gameData.PeriodNumber, gameData.GameClock);
            Duration = gameClockOffset.Subtract(periodOffset);
            // A negative span is clamped to zero, for example when the scoring event's offset lies
            // beyond the current game clock.
            if (Duration.TotalSeconds < 0)
            { Duration = TimeSpan.Zero; }
        }
    }
}
