/*
 * Typed property access addressed by group key, item key and property name; setting a property
 * returns a success flag.
 */
namespace SportsDataInterface.Domain.Configuration
{
    public interface IFormatManager
    {
        T GetProperty<T>(string groupKey, string itemKey, string name);

        bool SetProperty<T>(string groupKey, string itemKey, string name, T value);
    }
}
