namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Represents a page number range.
    /// </summary>
    public class PageNumberRange
    {
        /// <summary>
        /// Values are strings and may be "?" when the mask cannot hold the block size.
        /// </summary>
        public PageNumberRange(string minimum, string maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }
     
        /// <summary>
        /// The minimum page number.
        /// </summary>
        public string Minimum { get; }

        /// <summary>
        /// The maximum page number.
        /// </summary>
        public string Maximum { get; }
    }
}
