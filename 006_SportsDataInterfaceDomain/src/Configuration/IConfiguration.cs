/*
 * Configuration seen as a sequence of keyed groups of items.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Configuration
{
    public interface IConfiguration
    {
        IEnumerable<IConfigurationGroup> Groups { get; }
    }
}
