/*
 * Plain holder for a stat category's id, tag, captions and total flag; its strings default to
 * empty rather than null.
 */
namespace SportsDataInterface.Domain.Sports.Common.Configuration
{
    public class StatCategoryItem
    {
        public string Id { get; set; } = string.Empty;
        public string Tag { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string CaptionShort { get; set; } = string.Empty;
        public bool IsTotal { get; set; } = false;
    }
}
