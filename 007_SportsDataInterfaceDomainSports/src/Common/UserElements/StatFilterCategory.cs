/*
 * Describes one stat category with an id, a label, an abbreviation and a name; the three-argument
 * constructor uses the label as the abbreviation. Only the StatCategoryItem constructor sets
 * IsTotal. Sorting uses Order, which no constructor sets, so it stays 0 until a caller assigns it.
 */
using System;
using SportsDataInterface.Domain.Sports.Common.Configuration;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
	 public class StatFilterCategory : IComparable<StatFilterCategory>
	 {
		public int Order { get; set; } = 0;
		public bool IsTotal { get; } = false;

		public StatFilterCategory(string id, string label, string name)
		{
			Id = id;
			Label = label;
			Abbreviation = label;
			Name = name;
		}

		public StatFilterCategory(string id, string label, string abbreviation, string name)
		{
			Id = id;
			Label = label;
			Abbreviation = abbreviation;
			Name = name;
		}

		public StatFilterCategory(StatCategoryItem item)
		{
			Id = item.Id;
			Label = item.Caption;
			Abbreviation = item.CaptionShort;
			Name = item.Tag;
			IsTotal = item.IsTotal;
		}

		public string Id { get; }
		public string Label { get; }
		public string Abbreviation { get; }
		public string Name { get; }

		/// <summary>
		/// other must not be null, because its Order is read directly.
		/// </summary>
		public int CompareTo(StatFilterCategory other) => Order.CompareTo(other.Order);
	}
}
