/*
 * Whole-number range endpoint bounded by a minimum and a maximum, starting at the minimum.
 */
using System;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class FilterRangeIntegerValue : FilterRangeValue
    {
        public FilterRangeIntegerValue(Filter filter, int minimum, int maximum) : base(filter)
        {
            Minimum = minimum;
            Maximum = maximum;
            Value = minimum;
        }

        public int Minimum { get; }
        public int Maximum { get; }
        public int Value { get; set; }

        public override string GetValue() => Value.ToString();

        public override void SetValue(string value)
        {
            if (!int.TryParse(value, out int intValue))
            {
                intValue = Minimum;
            }

            // Non-integer text becomes Minimum and any number is clamped; with bounds 2000 to
            // 2024, 1990 becomes 2000 and 2030 becomes 2024.
            Value = Math.Max(Minimum, Math.Min(Maximum, intValue));
        }
    }
}
