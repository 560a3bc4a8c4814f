/*
 * Pairs an object with a name and a group; the two-argument constructor puts it in the group
 * "default".
 */
using System;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
	public class StatFilterSourceObject
	{
		public StatFilterSourceObject(string name, object obj)
			: this("default", name, obj)
		{

		}

		public StatFilterSourceObject(string group, string name, object obj)
		{
			Group = group;
			Name = name;
			Object = obj;
		}

		public string Group { get; }
		public string Name { get; }
		public object Object { get; }
	}
}
