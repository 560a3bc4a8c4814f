/*
 * Named, categorised configuration that is read in by calling Load.
 */
namespace SportsDataInterface.Domain.Configuration
{
    public interface ILoadableConfiguration
    {
        string Name { get; }

        string Category { get; }

        void Load();
    }
}
