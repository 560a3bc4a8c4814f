/*
 * Base for one end of a filter range, converting to and from its string form; the label defaults
 * to that string.
 */
namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public abstract class FilterRangeValue
    {
        public Filter Filter { get; }

        public FilterRangeValue(Filter filter)
        {
            this.Filter = filter;
        }

        public abstract void SetValue(string value);
        public abstract string GetValue();
        public virtual string GetLabel() => GetValue();
    }
}
