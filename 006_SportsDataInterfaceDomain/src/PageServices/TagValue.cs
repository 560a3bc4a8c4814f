namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Represents a simple tag value entity.
    /// </summary>
    public class TagValue : ITagEntity
    {
        public TagValue(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }

        /// <summary>
        /// Priority 1 sorts values after tag objects.
        /// </summary>
        public int SortPriority => 1;
    }
}
