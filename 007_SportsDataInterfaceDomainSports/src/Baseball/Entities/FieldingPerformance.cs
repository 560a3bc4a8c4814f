/*
 * Declares an empty fielding performance type with no members or behavior.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class FieldingPerformance
    {
    }
}
