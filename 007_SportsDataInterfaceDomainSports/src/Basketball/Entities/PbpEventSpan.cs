/*
 * Base for stretches of play-by-play that reach from some past event up to the game's current
 * moment. Subclasses fill PbpEvents, and the last element of that list marks the start, from which
 * ClockBegin and PeriodBegin are read. Duration measures elapsed game time from that start to
 * GameData's current period and clock by converting both through GetClockOffset with the game's
 * PeriodRules.
 */
using System;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;
using SportsDataInterface.Domain.Sports.Basketball.Utilities;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public abstract class PbpEventSpan
    {
        protected PbpEventSpan(GameData gameData)
        {
            GameData = gameData;
        }

        protected GameData GameData { get; }

        /// <summary>
        /// Must be assigned by the subclass constructor before IsEmpty, ClockBegin or PeriodBegin
        /// are read, since all three dereference it.
        /// </summary>
        protected List<PlayByPlayEvent> PbpEvents { get; set; }

        public TimeSpan ClockBegin => BasketballUtils.ParseGameClock(LastPbpEvent?.Clock);

        public int PeriodBegin => LastPbpEvent?.ActualPeriodNumber() ?? 0;

        public TimeSpan Duration
        {
            get
            {
                var timeBegin = GetClockOffset(GameData.PeriodRules, PeriodBegin, ClockBegin);
                var timeEnd = GetClockOffset(GameData.PeriodRules, GameData.PeriodNumber, GameData.GameClock);

                var seconds = timeEnd.Subtract(timeBegin);
                // A start later than the current clock would give a negative span, so it is
                // clamped to zero.
                if (seconds.TotalSeconds < 0)
                {
                    seconds = TimeSpan.Zero;
                }

                return seconds;
            }
        }

        public bool IsEmpty => PbpEvents.Count == 0;

        /// <summary>
        /// Returns elapsed game time at a period and remaining clock: all earlier periods in full
        /// plus the used part of this one. With default rules, period 3 at 5:00 gives 2 × 720 +
        /// (720 − 300) = 1860 seconds, and period 5, the first overtime, at 2:00 gives 2880 + 180 =
        /// 3060.
        /// </summary>
        public static TimeSpan GetClockOffset(PeriodRules periodRules, int period, TimeSpan clock)
        {
            double seconds = 0;
            for (int x = 1; x < period; x++)
            {
                seconds += periodRules.GetPeriodSeconds(x);
            }

            var remainder = (periodRules.GetPeriodSeconds(period) - clock.TotalSeconds);
            return TimeSpan.FromSeconds(seconds + remainder);
        }

        private PlayByPlayEvent LastPbpEvent => PbpEvents.Count > 0 ? PbpEvents[PbpEvents.Count - 1] : null;
    }
}
