/*
 * Adds list helpers to ObservableCollection: resizing to an exact count, moving an item by a
 * MoveOperation, and finding an index by predicate. Move does no bounds checks, so callers check
 * CanMove with the same item and operation first.
 */
using System;
using System.Collections.ObjectModel;

using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Presentation.Common.Extensions
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Adds new T() at the end or removes from the front until the sizes match, so a count of 3
        /// on five items removes the first two.
        /// </summary>
        public static void EnsureCount<T>(this ObservableCollection<T> collection, int count) where T : class, new()
        {
            while (collection.Count != count)
            {
                if (collection.Count < count)
                {
                    collection.Add(new T());
                }
                else
                {
                    collection.RemoveAt(0);
                }
            }
        }

        public static void EnsureCount<T>(this ObservableCollection<T> collection, int count, Func<T> create) where T : class
        {
            if (count == 0)
            {
                // Clear empties the collection in one call, raising a single Reset notification
                // instead of one removal per item.
                collection.Clear();
                return;
            }

            while (collection.Count != count)
            {
                if (collection.Count < count)
                {
                    collection.Add(create());
                }
                else
                {
                    // The surplus is removed from the front, so the items kept are the most
                    // recently added ones.
                    collection.RemoveAt(0);
                }
            }
        }

        public static bool CanMove<T>(this ObservableCollection<T> collection, T item, MoveOperation moveOperation)
        {
            int index = collection.IndexOf(item);

            switch (moveOperation)
            {
                case MoveOperation.Up:
                case MoveOperation.ToTop:
                    // Up and ToTop need the item not to be first; an item that is not found gives
                    // index -1, which also returns false.
                    return index > 0;

                case MoveOperation.Down:
                case MoveOperation.ToBottom:
                    // Down and ToBottom need the item not to be last already.
                    return index < collection.Count - 1;

                default:
                    // Any other MoveOperation value cannot move.
                    return false;
            }
        }

        public static void Move<T>(this ObservableCollection<T> collection, T item, MoveOperation moveOperation)
        {
            // IndexOf finds the first occurrence, so with duplicate entries only the first copy is
            // moved.
            int index = collection.IndexOf(item);

            switch (moveOperation)
            {
                case MoveOperation.Up:
                    collection.Move(index, index - 1);
                    break;

                case MoveOperation.ToTop:
                    collection.Move(index, 0);
                    break;

                case MoveOperation.Down:
                    collection.Move(index, index + 1);
                    break;

                case MoveOperation.ToBottom:
                    // Moving A ToBottom in A,B,C gives index 0 to 2, leaving B,C,A.
                    collection.Move(index, collection.Count - 1);
                    break;
            }
        }

        public static int FindIndex<T>(this ObservableCollection<T> collection, Predicate<T> match)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                if (match(collection[i]))
                {
                    return i;
                }
            }

            // Returns -1 when nothing matches, the same convention as List<T>.FindIndex.
            return -1;
        }

    }
}
