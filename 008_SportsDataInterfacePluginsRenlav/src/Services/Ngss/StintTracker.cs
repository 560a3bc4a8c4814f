/*
 * Accumulates playing time per item and period from clock readings. Callers open stints with
 * BeginStint, refresh active ones through UpdateStints as the clock moves, and close them with
 * EndStint. UpdateStints also splits a stint that reaches a later period, closing the old part at
 * clock 0 and reopening the item in the new period. GetPeriodDuration sums completed and active
 * time for one item and period.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss
{
    class StintTracker
    {
        private class Stint
        {
            /// <summary>
            /// Start minus end, clamped at zero, so time counts only as the clock reading falls;
            /// for example, start 720 and end 600 give 120.
            /// </summary>
            public double Duration => Math.Max(0, StartTime - EndTime);
            public string ItemId { get; set; } = string.Empty;
            public double StartTime { get; set; } = 0;
            public double EndTime { get; set; } = 0;
            public int Period { get; set; } = 0;
        }

        private List<Stint> _completedStints = new List<Stint>();
        private List<Stint> _activeStints = new List<Stint>();

        public void UpdateStints(int period, double clock)
        {
            if (period <= 0) return;
            // The loop iterates a copy because EndStint and BeginStint remove and add active
            // stints inside it, which would break enumeration of the live list.
            var updateStints = _activeStints.ToList();
            foreach (var stint in updateStints)
            {
                if (stint.Period == period)
                {
                    // Period has not ended, update stint to have latest clock
                    stint.EndTime = clock;
                }
                else if (stint.Period < period)
                {
                    // New period, close current stint at time @ 0 and begin new stint for this period
                    EndStint(stint.ItemId, stint.Period, 0);
                    BeginStint(stint.ItemId, period, clock);
                }
            }
        }

        /// <summary>
        /// Begin a new stint
        /// </summary>
        public void BeginStint(string itemId, int period, double clock)
        {
            var current = _activeStints.FirstOrDefault(x => x.ItemId == itemId);
            if (current == null)
            {
                current = new Stint() { ItemId = itemId };
                _activeStints.Add(current);
            }
            // An item that already has an active stint is restarted in place, so time already on
            // it is dropped rather than moved to the completed list.
            current.Period = period;
            current.StartTime = clock;
            current.EndTime = clock;
        }

        public void EndStint(string itemId, int period, double clock)
        {
            var current = _activeStints.FirstOrDefault(x => x.ItemId == itemId);
            if (current != null)
            {
                // Closing in a later period ends the stint at clock 0, the end of its own period.
                // An unknown itemId is ignored.
                if (period > current.Period)
                {
                    current.EndTime = 0;
                }
                else
                {
                    current.EndTime = clock;
                }
                _activeStints.Remove(current);
                _completedStints.Add(current);
            }
        }

        public double GetPeriodDuration(string itemId, int period)
        {
            var time = _completedStints
                .Where(x => x.ItemId == itemId && x.Period == period)
                .Sum(x => x.Duration);
            // Active stints count up to the last clock set by UpdateStints or BeginStint.
            var activetime = _activeStints
                .Where(x => x.ItemId == itemId && x.Period == period)
                .Sum(x => x.Duration);
            return time + activetime;
        }
    }
}
