/*
 * Holds the settings of a stat filter element. Derived classes fill a catalog of available
 * categories and splits through the protected Add methods. The user's choices are kept as lists of
 * enabled ids. The class also keeps category count limits and the stat-line format and separator.
 * Setters raise change notification only when the value really changes, and Sync copies every
 * setting from another StatFilterProperties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.UserElements;
using TVGraphics.Tokens;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
    public abstract class StatFilterProperties : UserElementProperties, IStatFilterProperties
    {
        /// <summary>
        /// This catalog is filled only by the Add methods and is exposed read-only through
        /// AvailableCategories, so outside code cannot add to it.
        /// </summary>
        private List<StatFilterCategory> _availableCategories =
            new List<StatFilterCategory>();
        public IEnumerable<StatFilterCategory> AvailableCategories =>
            _availableCategories;

        private List<StatFilterSplit> _availableSplits =
            new List<StatFilterSplit>();
        public IEnumerable<StatFilterSplit> AvailableSplits =>
            _availableSplits;

        /// <summary>
        /// A duplicate id throws InvalidOperationException before anything is added, so the list is
        /// left unchanged. Order is set to the count before the add, so entries are numbered 0, 1,
        /// 2 in the order they were added.
        /// </summary>
        protected virtual void AddCategory(StatCategoryItem item)
        {
            if (_availableCategories.Any(x => x.Id == item.Id))
                throw new InvalidOperationException(
                    $"Category {item.Caption} ({ item.Tag}) cannot be added: " +
                    $"another category with the same id { item.Id} already exists");

            _availableCategories.Add(new StatFilterCategory(item)
            {
                Order = _availableCategories.Count
            });
        }

        /// <summary>
        /// This overload uses the same duplicate check and Order numbering as the item overload.
        /// For example, adding ids a, b and then a again gives a with Order 0, b with Order 1, and
        /// then throws.
        /// </summary>
        protected virtual void AddCategory(
            string id, string label, string name)
        {
            if (_availableCategories.Any(x => x.Id == id))
                throw new InvalidOperationException(
                    $"Category { label} ({name}) cannot be added: " +
                    $"another category with the same id {id} already exists");

            _availableCategories.Add(new StatFilterCategory(id, label, name)
            {
                Order = _availableCategories.Count
            });
        }

        /// <summary>
        /// Splits get no duplicate check and no Order here, so each keeps the default Order of 0.
        /// </summary>
        protected virtual void AddSplit(
            string id, string label, string name) =>
                _availableSplits.Add(new StatFilterSplit(id, label, name));

        /// <summary>
        /// These hold ids, not objects. StatFilterState maps each id to the matching catalog entry
        /// and drops any id that matches none.
        /// </summary>
        public ObservableCollection<string> EnabledCategories { get; } =
            new ObservableCollection<string>();
        public ObservableCollection<string> EnabledSplits { get; } =
            new ObservableCollection<string>();


        /// <summary>
        /// Each setter compares before it assigns, so assigning the current value raises no
        /// notification.
        /// </summary>
        private int _minimumCategories = 1;
        [XmlAttribute("minimum-categories")]
        [DefaultValue(1)]
        public int MinimumCategories
        {
            get { return _minimumCategories; }
            set
            {
                if (_minimumCategories != value)
                {
                    _minimumCategories = value;
                    NotifyPropertyChanged(nameof(MinimumCategories));
                }
            }
        }

        /// <summary>
        /// StatFilterState.SelectCategory reads this limit and drops the oldest selections once
        /// more than this many are selected.
        /// </summary>
        private int _maximumCategories = 1;
        [XmlAttribute("maximum-categories")]
        [DefaultValue(1)]
        public int MaximumCategories
        {
            get { return _maximumCategories; }
            set
            {
                if (_maximumCategories != value)
                {
                    _maximumCategories = value;
                    NotifyPropertyChanged(nameof(MaximumCategories));
                }
            }
        }

        /// <summary>
        /// This is a literal template with {stat} and {label} placeholders; this class only stores
        /// it and copies it in Sync.
        /// </summary>
        private string _statLineFormat = "{stat} {label}";
        [XmlAttribute("stat-line-format")]
        [DefaultValue("{stat} {label}")]
        public string StatLineFormat
        {
            get { return _statLineFormat; }
            set
            {
                if (_statLineFormat != value)
                {
                    _statLineFormat = value;
                    NotifyPropertyChanged(nameof(StatLineFormat));
                }
            }
        }

        private string _statLineSeparator = ", ";
        [XmlAttribute("stat-line-separator")]
        [DefaultValue(", ")]
        public string StatLineSeparator
        {
            get { return _statLineSeparator; }
            set
            {
                if (_statLineSeparator != value)
                {
                    _statLineSeparator = value;
                    NotifyPropertyChanged(nameof(StatLineSeparator));
                }
            }
        }

        /// <summary>
        /// The base state is synced first, and nothing more happens unless the source is a
        /// StatFilterProperties. The enabled-id collections are get-only, so they are cleared and
        /// refilled in place. Their listeners see a reset followed by one add per id.
        /// </summary>
        public override void Sync(UserElementProperties properties)
        {
            base.Sync(properties);

            if (properties is StatFilterProperties p)
            {
                MinimumCategories = p.MinimumCategories;
                MaximumCategories = p.MaximumCategories;
                StatLineFormat = p.StatLineFormat;
                StatLineSeparator = p.StatLineSeparator;

                EnabledCategories.Clear();
                foreach (var category in p.EnabledCategories)
                    EnabledCategories.Add(category);

                EnabledSplits.Clear();
                foreach (var split in p.EnabledSplits)
                    EnabledSplits.Add(split);
            }
        }
    }
}
