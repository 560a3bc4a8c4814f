/*
 * A single configuration entry, identified only by its string key.
 */
namespace SportsDataInterface.Domain.Configuration
{
    public interface IConfigurationItem
    {
        string Key { get; }
    }
}
