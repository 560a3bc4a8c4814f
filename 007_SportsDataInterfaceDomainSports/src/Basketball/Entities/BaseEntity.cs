/*
 * Base class that gives an entity a settable string identifier.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class BaseEntity
    {
        public string Id { get; set; }
    }
}
