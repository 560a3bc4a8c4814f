/*
 * One selectable filter option, with a sort order, display label, submitted value, a variable flag
 * and a mutable enabled flag.
 */
namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class FilterValue
    {
        public bool IsEnabled { get; set; } = false;

        public FilterValue(int order, string label, string value, bool isVariable)
        {
            this.Order = order;
            this.Label = label;
            this.Value = value;
            this.IsVariable = isVariable;
        }

        public int Order { get; }
        public string Label { get; }
        public string Value { get; }
        public bool IsVariable { get; }
    }
}
