/*
 * Ways to move an item: one step up or down, or to either end.
 */
namespace SportsDataInterface.Domain.Projects.Enums
{
    public enum MoveOperation
    {
        Up,
        Down,
        ToTop,
        ToBottom
    }
}
