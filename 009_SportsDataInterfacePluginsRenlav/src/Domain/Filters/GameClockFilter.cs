/*
 * Range-only filter on the game clock, using two clock endpoints that each default to 12:00.
 */
using SportsDataInterface.Domain.ReportServices;
using System;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class GameClockFilter : Filter
    {
        private FilterRangeClockValue _rangeValue1;
        private FilterRangeClockValue _rangeValue2;

        public GameClockFilter(ReportExecutionContext context)
        {
            // Includes and excludes are turned off below, so the mode starts as Range.
            this.Type = FilterType.Range;
            _rangeValue1 = new FilterRangeClockValue(this);
            _rangeValue2 = new FilterRangeClockValue(this);
        }

        public override string Name => "Game Clock";
        public override string Key => "game_clock";
        public override FilterRangeType RangeType => FilterRangeType.Clock;
        /// <summary>
        /// These overrides hide the base's text endpoints, so callers get the clock values.
        /// </summary>
        public override FilterRangeValue RangeValue1 => _rangeValue1;
        public override FilterRangeValue RangeValue2 => _rangeValue2;
        public override bool SupportsIncludes => false;
        public override bool SupportsExcludes => false;
    }
}
