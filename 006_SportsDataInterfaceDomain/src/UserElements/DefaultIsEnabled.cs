/*
 * Three choices numbered in declaration order: Required 0, Enabled 1, Disabled 2.
 */
namespace SportsDataInterface.Domain.UserElements
{
    public enum DefaultIsEnabled
    {
        Required,
        Enabled,
        Disabled
    }
}
