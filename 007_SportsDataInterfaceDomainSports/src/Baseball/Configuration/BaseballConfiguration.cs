/*
 * Adds nothing to SportConfiguration; the baseball formatting manager deserializes this type from
 * an embedded XML resource.
 */
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Utilities;

namespace SportsDataInterface.Domain.Sports.Baseball.Configuration
{
    public class BaseballConfiguration : SportConfiguration
    {
        public BaseballConfiguration() : base() { }
    }
}
