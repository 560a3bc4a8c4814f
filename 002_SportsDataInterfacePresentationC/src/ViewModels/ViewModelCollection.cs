using System;
using System.Collections.ObjectModel;

namespace SportsDataInterface.Presentation.Common.ViewModels
{
    /// <summary>
    /// While OwnsObjects is true, each view model may appear only once. It is released when it
    /// leaves the collection by removal, clearing or replacement.
    /// </summary>
    public class ViewModelCollection<T>
        : ObservableCollection<T>
        where T : BaseViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether the collection
        /// owns the associated view model instances. Changing this
        /// property will release view models that are removed into
        /// the void and raise an exception if a view model already
        /// exists when it is added.
        /// </summary>
        public bool OwnsObjects { get; set; } = true;

        /// <summary>
        /// Inserts an item into the collection at the specified index.
        /// </summary>
        /// <param name="index">The index to insert the item.</param>
        /// <param name="item">The item to insert.</param>
        protected override void InsertItem(int index, T item)
        {
            // These checks run only while owning. Otherwise repeated or released items are
            // accepted. Contains makes each owned insert linear in the item count.
            if (OwnsObjects == true)
            {
                if (Contains(item) == true)
                {
                    throw new InvalidOperationException("Only a single instance of an object is allowed when OwnsObjects is true.");
                }

                if (item.Released == true)
                {
                    throw new InvalidOperationException("The view model has already been released.");
                }
            }

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Removes an item from the collection at the specified index.
        /// </summary>
        /// <param name="index">The index of the item to remove.</param>
        protected override void RemoveItem(int index)
        {
            if (OwnsObjects == true)
            {
                // The item is released while it is still at the index, before the base removal. A
                // released item is rejected if added again while owning.
                this[index].Release();
            }

            base.RemoveItem(index);
        }

        /// <summary>
        /// Clears the items in the collection.
        /// </summary>
        protected override void ClearItems()
        {
            if (OwnsObjects == true)
            {
                // Every item is released before the base clear raises its reset notification.
                foreach (var item in this)
                {
                    item.Release();
                }
            }

            base.ClearItems();
        }

        /// <summary>
        /// Sets an existing item at the given index with a new item.
        /// </summary>
        /// <param name="index">The index to set the new item.</param>
        /// <param name="item">The new item.</param>
        protected override void SetItem(int index, T item)
        {
            if (OwnsObjects == true)
            {
                var existing = this[index];

                // Setting the same instance at its own index neither releases nor rejects it.
                // Otherwise the new item must not already be elsewhere in the collection.
                if (existing != item)
                {
                    if (Contains(item) == true)
                    {
                        throw new InvalidOperationException("Only a single instance of an object is allowed when OwnsObjects is true.");
                    }

                    existing.Release();
                }
            }

            base.SetItem(index, item);
        }

        /// <summary>
        /// Moves an item in the collection to a new index. Prevents
        /// release of items during a move.
        /// </summary>
        /// <param name="oldIndex">The old index of the item.</param>
        /// <param name="newIndex">The new index to move the item.</param>
        protected override void MoveItem(int oldIndex, int newIndex)
        {
            // Ownership is switched off only for the move and then restored, so a move never
            // releases or rejects the item.
            bool ownsObjects = OwnsObjects;

            OwnsObjects = false;
            base.MoveItem(oldIndex, newIndex);
            OwnsObjects = ownsObjects;
        }
    }
}
