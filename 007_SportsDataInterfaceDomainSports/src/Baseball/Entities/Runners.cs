/*
 * Holds the player on each base, with null meaning the base is empty.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class Runners
    {
        public Player OnFirst { get; set; } = null;

        public Player OnSecond { get; set; } = null;

        public Player OnThird { get; set; } = null;

        public Runners() { }
    }
}
