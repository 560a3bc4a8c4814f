/*
 * A keyed group that holds the configuration items of a configuration.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Configuration
{
    public interface IConfigurationGroup
    {
        string Key { get; }

        IEnumerable<IConfigurationItem> Items { get; }
    }
}
