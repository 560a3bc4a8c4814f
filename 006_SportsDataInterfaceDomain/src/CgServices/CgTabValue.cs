/*
 * Immutable name/value pair for one tab, copied rather than shared by CgResponse.
 */
namespace SportsDataInterface.Domain.CgServices
{
    public class CgTabValue
    {
        public CgTabValue(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }
}
