/*
 * Range endpoint for the game clock, kept as an m:ss string for display and sent as a total number
 * of seconds.
 */
using System;
using System.Text.RegularExpressions;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class FilterRangeClockValue : FilterRangeValue
    {
        public FilterRangeClockValue(Filter filter) : base(filter)
        {
        }

        public string Value { get; set; } = "12:00";

        public override string GetValue()
        {
            // Allows one or two minute digits and seconds 00-59, so 7:05 gives 425. Unmatched text
            // such as 12:60 falls back to 720, the same as the 12:00 default.
            var match = Regex.Match(Value, @"^(?'mins'\d{1,2})\:(?'secs'[0-5][0-9])$");

            if (match.Success)
            {
                int minutes = Convert.ToInt32(match.Groups["mins"].Value);
                int seconds = Convert.ToInt32(match.Groups["secs"].Value);

                return ((minutes * 60) + seconds).ToString();
            }
            else return 720.ToString();
        }

        public override string GetLabel() => Value;

        public override void SetValue(string value)
        {
            if (int.TryParse(value, out int seconds))
            {
                var ts = TimeSpan.FromSeconds(seconds);
                // Reverses GetValue, so 425 becomes 7:05; hours fold into minutes, so 3900 becomes
                // 65:00.
                Value = $"{(ts.Hours * 60) + ts.Minutes}:{ts.Seconds:00}";
            }
            else
            {
                Value = "12:00";
            }
        }
    }
}
