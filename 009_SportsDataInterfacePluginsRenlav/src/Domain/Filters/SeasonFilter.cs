/*
 * A season filter that offers this-season and last-season variables plus every season from the
 * maximum down to the minimum, with two integer range bounds built from the same limits.
 */
using SportsDataInterface.Domain.ReportServices;
using System;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class SeasonFilter : Filter
    {
        private int _minimumSeason;
        private int _maximumSeason;
        private FilterRangeIntegerValue _rangeValue1;
        private FilterRangeIntegerValue _rangeValue2;

        public SeasonFilter(ReportExecutionContext context, int minimumSeason, int maximumSeason, bool spansMultipleYears = false)
        {
            _minimumSeason = minimumSeason;
            _maximumSeason = maximumSeason;
            // Both range bounds get the same limits and multi-year flag, but they are separate
            // objects.
            _rangeValue1 = new FilterRangeSeasonValue(this, minimumSeason, maximumSeason, spansMultipleYears);
            _rangeValue2 = new FilterRangeSeasonValue(this, minimumSeason, maximumSeason, spansMultipleYears);

            LoadSeasons(spansMultipleYears);
        }

        public override string Name => "Season";
        public override string Key => "seasons";
        public override FilterRangeType RangeType => FilterRangeType.Integer;
        public override FilterRangeValue RangeValue1 => _rangeValue1;
        public override FilterRangeValue RangeValue2 => _rangeValue2;

        private void LoadSeasons(bool spansMultipleYears)
        {
            // These two variable entries are added before the concrete seasons, with the numbers
            // -1000 and -500.
            AddValue(-1000, "This Season", "Season.Current", true);
            AddValue(-500, "Last Season", "Season.Previous", true);

            // Seasons are added newest first. For example, with a minimum of 2020, a maximum of
            // 2022 and spansMultipleYears set, the labels are 2022-2023, 2021-2022 and 2020-2021,
            // with the values 2022, 2021 and 2020; nothing is added when the minimum is greater
            // than the maximum.
            for (var i = _maximumSeason; i >= _minimumSeason; i--)
            {
                AddValue(0, $"{i}" + (spansMultipleYears ? $"-{i + 1}" : String.Empty), $"{i}", false);
            }
        }
    }
}
