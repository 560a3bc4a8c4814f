namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Represents a contextual tab and test entry value.
    /// </summary>
    public class PageTestEntry
    {
        /// <summary>
        /// Both values are stored as given, including null, and cannot change afterwards.
        /// </summary>
        public PageTestEntry(string tab, string value)
        {
            Tab = tab;
            Value = value;
        }

        /// <summary>
        /// The tab name of the variant.
        /// </summary>
        public string Tab { get; }

        /// <summary>
        /// The specific value associated with the tab.
        /// </summary>
        public string Value { get; }
    }
}
