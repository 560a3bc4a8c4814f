/*
 * Basketball configuration type; BasketballFormattingManager fills it by deserializing its default
 * XML resource.
 */
using SportsDataInterface.Domain.Sports.Common.Configuration;

namespace SportsDataInterface.Domain.Sports.Basketball.Configuration
{
    public class BasketballConfiguration : SportConfiguration
    {
        public BasketballConfiguration()
        {
        }
    }
}
