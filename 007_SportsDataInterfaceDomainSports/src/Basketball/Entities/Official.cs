/*
 * Plain holder of a game official's id, name and jersey number; every property starts null.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class Official
    {
        public string Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string JerseyNumber { get; set; }
    }
}
