/*
 * Describes one split by id, label and name. Order can be set after construction and is the only
 * value CompareTo uses, so sorting arranges splits by Order.
 */
using System;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
    public class StatFilterSplit : IComparable<StatFilterSplit>
    {
        public int Order { get; set; } = 0;

        public StatFilterSplit(
            string id, string label, string name)
        {
            Id = id;
            Label = label;
            Name = name;
        }

        public string Id { get; }
        public string Label { get; }
        public string Name { get; }

        public int CompareTo(StatFilterSplit other) =>
            Order.CompareTo(other.Order);
    }
}
