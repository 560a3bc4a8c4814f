/*
 * Tells whether an item can move within a list: Up and ToTop need it past the first slot, and Down
 * and ToBottom need it before the last.
 */
using SportsDataInterface.Domain.Projects.Enums;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Extensions {
    public static class ListExtensions {
        public static bool CanMove<T>(this IList<T> list, T item, MoveOperation moveOperation) {
            // An item not in the list gets index -1, which fails Up but passes Down in any
            // non-empty list.
            int index = list.IndexOf(item);

            switch (moveOperation) {
                case MoveOperation.Up:
                case MoveOperation.ToTop:
                    return index > 0;
                case MoveOperation.Down:
                case MoveOperation.ToBottom:
                    return index < list.Count - 1;
                default:
                    return false;
            }
        }
    }
}
