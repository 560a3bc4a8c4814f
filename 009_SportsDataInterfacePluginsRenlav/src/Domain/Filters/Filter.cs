/*
 * Abstract base for report filters, holding a filter's mode (includes, excludes, range or game
 * sequence), its selectable values and two range endpoints. Subclasses add values through AddValue
 * in their constructors. They override the Supports flags and the range value objects to fit what
 * they filter. The base constructor gives every filter two text range endpoints, which a subclass
 * replaces by overriding RangeValue1 and RangeValue2.
 */
using Newtonsoft.Json;
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.ReportServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public abstract class Filter
    {
        /// <summary>
        /// Backing list for Values; AddValue appends to it and SortValues reorders it in place.
        /// </summary>
        private List<FilterValue> _values = new List<FilterValue>();

        public abstract string Name { get; }
        public abstract string Key { get; }
        public bool IsEnabled { get; set; } = false;
        public FilterType Type { get; set; } = FilterType.Includes;
        public FilterRangeOperator RangeOperator { get; set; } = FilterRangeOperator.Between;
        public FilterGameSequenceDirection GameSequenceDirection { get; set; } = FilterGameSequenceDirection.LastXGames;
        public int GameSequenceCount { get; set; } = 10;
        public int GameDateDays { get; set; } = 1;
        public virtual bool IsSearchable { get; } = false;
        public virtual bool SupportsIncludes { get; } = true;
        public virtual string IncludesOperator { get; } = "eq";
        public virtual bool SupportsExcludes { get; } = true;
        public virtual string ExcludesOperator { get; } = "neq";
        public virtual bool SupportsRange { get; } = true;
        public virtual bool SupportsGameSequence { get; } = false;
        public virtual bool SupportsSelectedGameDate { get; } = false;
        public virtual FilterRangeType RangeType { get; } = FilterRangeType.Text;
        public virtual bool AutoSelectFirstValue { get; } = false;

        public Filter()
        {
            // These text endpoints are created for every filter, but a subclass that overrides
            // RangeValue1 and RangeValue2 returns its own objects instead.
            this.RangeValue1 = new FilterRangeTextValue(this);
            this.RangeValue2 = new FilterRangeTextValue(this);
        }

        public virtual IEnumerable<FilterValue> Values => _values;
        public virtual FilterRangeValue RangeValue1 { get; }
        public virtual FilterRangeValue RangeValue2 { get; }

        protected virtual void AddValue(int order, string label, string value, bool isVariable = false)
        {
            _values.Add(new FilterValue(order, label, value, isVariable));
        }

        protected virtual void SortValues()
        {
            _values.Sort(ValueComparer);
        }

        /// <summary>
        /// Sorts by Order first, then puts variable values before fixed ones, then by label
        /// ignoring case. For example, Order -500 precedes Order 0, and at equal Order a variable
        /// value precedes a literal one.
        /// </summary>
        protected virtual int ValueComparer(FilterValue x, FilterValue y)
        {
            if (x.Order != y.Order)
            {
                return x.Order.CompareTo(y.Order);
            }
            else if (x.IsVariable != y.IsVariable)
            {
                return x.IsVariable ? -1 : 1;
            }
            else return string.Compare(x.Label, y.Label, true);
        }
    }
}
