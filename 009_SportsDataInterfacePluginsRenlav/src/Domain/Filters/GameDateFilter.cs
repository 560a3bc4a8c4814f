/*
 * Range-only filter on game dates, with two date endpoints that both start at today.
 */
using SportsDataInterface.Domain.ReportServices;
using System;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class GameDateFilter : Filter
    {
        private FilterRangeDateValue _rangeValue1;
        private FilterRangeDateValue _rangeValue2;
        /// <summary>
        /// Added to both endpoints, and the end endpoint also adds 23:59:59. So a range from 3/4 to
        /// 3/6 is sent as 3/4T07:00:00Z to 3/7T06:59:59Z.
        /// </summary>
        private readonly TimeSpan Offset = TimeSpan.FromHours(7);

        public GameDateFilter(ReportExecutionContext context)
        {
            this.Type = FilterType.Range;
            _rangeValue1 = new FilterRangeDateValue(this, Offset, TimeSpan.Zero);
            _rangeValue2 = new FilterRangeDateValue(this, Offset, new TimeSpan(23, 59, 59));
        }

        public override string Name => "Game Date";
        public override string Key => "gameDates";
        public override FilterRangeType RangeType => FilterRangeType.Date;
        public override FilterRangeValue RangeValue1 => _rangeValue1;
        public override FilterRangeValue RangeValue2 => _rangeValue2;
        public override bool SupportsIncludes => false;
        public override bool SupportsExcludes => false;
    }
}
