/*
 * Free-text range endpoint that stores and returns the given string unchanged, so its label equals
 * its value.
 */
namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class FilterRangeTextValue : FilterRangeValue
    {
        public FilterRangeTextValue(Filter filter) : base(filter)
        {
        }

        public string Value { get; set; } = string.Empty;

        public override string GetValue() => Value;

        public override void SetValue(string value) => Value = value;
    }
}
