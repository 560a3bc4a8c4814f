/*
 * Plain holder for a stat split's id, id name and caption, each defaulting to empty.
 */
namespace SportsDataInterface.Domain.Sports.Common.Configuration
{
    public class StatSplitItem
    {
        public string Id { get; set; } = string.Empty;
        public string IdName { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
    }
}
