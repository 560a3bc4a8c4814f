/*
 * Exposes a read-only sequence of ILoadableConfiguration items, which callers can only enumerate
 * through this interface.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Configuration;

namespace SportsDataInterface.Domain.Services
{
    public interface ILoadableConfigurationService
    {
        IEnumerable<ILoadableConfiguration> Configurations { get; }
    }
}
