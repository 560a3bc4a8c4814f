/*
 * A DataColumn whose column name is the given label, with a separate Name kept beside it.
 */
using System.Data;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
    public class StatFilterDataColumn : DataColumn
	{
		public StatFilterDataColumn(string label, string name)
			: base(label)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
