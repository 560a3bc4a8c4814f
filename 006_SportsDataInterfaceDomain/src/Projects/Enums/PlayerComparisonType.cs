/*
 * Player comparison kinds; None is its only member.
 */
namespace SportsDataInterface.Domain.Projects.Enums
{
    public enum PlayerComparisonType
    {
        None
    }
}
