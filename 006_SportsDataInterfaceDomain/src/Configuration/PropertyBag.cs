/*
 * Keeps named string values in the Items list, which XmlSerializer writes as one Item element per
 * entry. A dictionary keyed by name is built lazily on first access by CheckSynced. Set turns
 * values into strings: types whose TypeConverter reads from string use ToString, and other types
 * use JSON. Get reverses the same choice. Changed fires only when the stored string actually
 * changes. Edits made directly to Items after the index is built are not seen by lookups until
 * CopyFrom or RemoveAll rebuilds it.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Configuration {
    public class PropertyBag {
        [XmlElement("Item")]
        public List<Item> Items { get; } = new List<Item>();

        /// <summary>
        /// Stays false after construction and XML deserialization, so the first Set, Get or Unset
        /// builds the index from the current Items.
        /// </summary>
        private bool _synced = false;
        private Dictionary<string, Item> _dictionary = new Dictionary<string, Item>();

        public event EventHandler<ChangedEventArgs> Changed;

        public void Set<T>(string name, T value) {
            CheckSynced();

            var item = GetItem(name);
            if (item == null) {
                item = AddItem(name);
            }

            string str;
            // Set("A", 5) stores "5", because int's converter reads strings. A type whose
            // converter cannot read strings is saved as JSON, leaving out members that hold
            // default values.
            var converter = TypeDescriptor.GetConverter(typeof(T));
            if (converter != null && !converter.CanConvertFrom(typeof(string))) {
                str = JsonConvert.SerializeObject(value, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore });
            }
            else {
                str = value?.ToString();
            }

            // Strings are compared, so setting the same value twice raises Changed only once.
            var changed = item.Value != str;

            item.Value = str;

            if (changed) {
                this.Changed?.Invoke(this, new ChangedEventArgs(item.Name));
            }
        }

        public T Get<T>(string name, T defaultValue) {
            CheckSynced();

            var item = GetItem(name);
            if (item == null) {
                return defaultValue;
            }

            var converter = TypeDescriptor.GetConverter(typeof(T));
            if (converter == null) {
                return defaultValue;
            }
            else if (!converter.CanConvertFrom(typeof(string))) {
                try {
                    // Invalid JSON, or JSON of another shape, returns defaultValue instead of
                    // throwing.
                    return JsonConvert.DeserializeObject<T>(item.Value);
                }
                catch (Exception) {
                    return defaultValue;
                }
            }
            else {
                // Unlike the JSON branch, this path has no catch, so a stored string that the
                // converter cannot parse throws to the caller.
                return (T)converter.ConvertFrom(item.Value);
            }
        }

        public void Unset(string name) {
            CheckSynced();

            var item = GetItem(name);
            if (item != null) {
                RemoveItem(item);
            }
        }

        /// <summary>
        /// Copies each item into a new Item and then rebuilds the index. Changed is not raised for
        /// copied values.
        /// </summary>
        public void CopyFrom(PropertyBag properties) {
            this.Items.Clear();
            this.Items.AddRange(properties.Items.Select(x => new Item { Name = x.Name, Value = x.Value }));
            SyncItems();
        }

        /// <summary>
        /// The index is rebuilt after removal so that removed names stop resolving. No Changed
        /// event is raised.
        /// </summary>
        public void RemoveAll(Predicate<Item> match) {
            CheckSynced();
            Items.RemoveAll(match);
            SyncItems();
        }

        private void CheckSynced() {
            if (_synced) {
                return;
            }
            SyncItems();
        }

        /// <summary>
        /// Duplicate names in Items make Dictionary.Add throw ArgumentException.
        /// </summary>
        private void SyncItems() {
            _synced = true;
            _dictionary.Clear();
            this.Items.ForEach(x => _dictionary.Add(x.Name, x));
        }

        private Item GetItem(string name) {
            if (_dictionary.TryGetValue(name, out Item value)) {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Adds the item to both the dictionary and Items, so that lookups and serialization stay
        /// in step.
        /// </summary>
        private Item AddItem(string name) {
            var item = new Item { Name = name };
            _dictionary.Add(name, item);
            Items.Add(item);
            return item;
        }

        private void RemoveItem(Item item) {
            _dictionary.Remove(item.Name);
            Items.Remove(item);
        }

        /// <summary>
        /// Serializes as an Item element with the name in an attribute and the value as its text,
        /// for example an Item with name "x" whose text is "5".
        /// </summary>
        public class Item {
            [XmlAttribute("name")]
            public string Name {
                get;
                set;
            } = String.Empty;

            [XmlText]
            public string Value {
                get;
                set;
            } = String.Empty;
        }

        /// <summary>
        /// Carries the name of the item whose stored string changed.
        /// </summary>
        public class ChangedEventArgs : EventArgs {
            public string ItemName {
                get;
            }

            public ChangedEventArgs(string itemName) {
                this.ItemName = itemName;
            }
        }
    }
}
