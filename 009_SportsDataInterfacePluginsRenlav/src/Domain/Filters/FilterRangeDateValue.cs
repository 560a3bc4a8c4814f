/*
 * Range endpoint for a calendar date. It keeps a date-only value for display and sends an ISO UTC
 * timestamp made by adding a fixed offset and an adjustment.
 */
using System;
using System.Globalization;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class FilterRangeDateValue : FilterRangeValue
    {
        private DateTime _actualValue;
        private DateTime _value = DateTime.Today;

        public FilterRangeDateValue(Filter filter, TimeSpan offset, TimeSpan adjustment) : base(filter)
        {
            this._value = DateTime.Today;
            this.Offset = offset;
            this.Adjustment = adjustment;

            UpdateActualValue();
        }

        public DateTime Value
        {
            get => _value;
            set
            {
                // The time of day is dropped, so assigning 3/4 15:30 stores 3/4 at midnight.
                DateTime newDate = value.Date;
                if (_value != newDate)
                {
                    _value = newDate;
                    UpdateActualValue();
                }
            }
        }

        public TimeSpan Offset { get; }
        public TimeSpan Adjustment { get; }

        public override string GetValue() => $"{_actualValue.ToString("s")}Z";
        public override string GetLabel() => Value.ToString("M/d/yyyy");

        public override void SetValue(string value)
        {
            if (!DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out DateTime date))
            {
                date = DateTime.UtcNow.Date;
            }

            // Subtracting Adjustment lets GetValue output round-trip. With a 7-hour offset and a
            // 23:59:59 adjustment, 3/4 is sent as 3/5 06:59:59Z. Parsing that and subtracting
            // gives 3/4 07:00, which the setter truncates to 3/4. Unparseable text falls back to
            // today's UTC date.
            Value = date - this.Adjustment;
        }

        private void UpdateActualValue()
        {
            _actualValue = _value + Offset + Adjustment;
        }
    }
}
