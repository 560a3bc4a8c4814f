/*
 * Named tag item carrying an integer priority for ordering.
 */
namespace SportsDataInterface.Domain.PageServices
{
    public interface ITagEntity
    {
        string Name { get; }

        int SortPriority { get; }
    }
}
